/*
 * The fixture starts the SpringClient product server once for the test class, waits for its ready
 * line and builds a remoting proxy to it. The tests use that proxy to save, load, update, find and
 * delete products, check the rejection of stale versions and of queries the server does not hold,
 * and call ServiceFactory in the test process, where Spring is not initialized.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using NHibernate;
using SpringClient.Service;
using SpringClient.Utility.Product;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    /// <summary>The product server (SpringClient) under mono, and a remoting proxy to it on 127.0.0.1:8080.</summary>
    public class ProductServerFixture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the process is already started
        /// when WaitFor reads its output.
        /// </summary>
        public readonly Process Server = ProgramRunner.Start(ProgramRunner.Exe("SpringClient", "SpringClient.exe"));
        public readonly string Output;
        public readonly RpcUProductService Service;

        public ProductServerFixture()
        {
            // The first test searches this text for Spring's start-up line.
            Output = ProgramRunner.WaitFor(Server, "Service Exported. Server is running.");
            // A second channel registered under an existing name throws RemotingException, so the
            // guard lets the fixture be built more than once in a process.
            if (ChannelServices.GetChannel("http") == null)
                ChannelServices.RegisterChannel(new HttpClientChannel(), false);
            // GetObject builds the proxy without contacting the server; the first method call does
            // that.
            Service = (RpcUProductService)Activator.GetObject(typeof(RpcUProductService), "http://127.0.0.1:8080/ProductService");
        }

        public void Dispose() => ProgramRunner.Stop(Server);
    }

    public class ProductServiceTests : IClassFixture<ProductServerFixture>
    {
        /// <summary>
        /// The ? placeholder takes values[0], bound by position in HibernateTemplate.Find.
        /// </summary>
        const string ByName = "from UProductDTO p where p.Name = ?";
        readonly ProductServerFixture server;

        public ProductServiceTests(ProductServerFixture server) => this.server = server;

        [Fact]
        public void ServerSavesRetrievesUpdatesFindsAndDeletesProducts()
        {
            Assert.Contains("Spring Initialized Successfully.", server.Output);
            var service = server.Service;
            // Guid suffixes keep these names unique, so queries by name see only this test's rows.
            string name = "Pen " + Guid.NewGuid(), renamed = "Pencil " + Guid.NewGuid();

            var pen = service.SaveProduct(new UProductDTO { Name = name });
            var ink = service.SaveProduct(new UProductDTO { Name = "Ink " + Guid.NewGuid() });
            Assert.NotEqual(pen.ID, ink.ID);

            var loaded = service.RetriveProduct(pen.ID);
            Assert.Equal(name, loaded.Name);

            loaded.Name = renamed;
            service.UpdateProduct(loaded);
            // After the rename, the old name matches no row.
            Assert.Empty(service.FindProducts(ByName, new object[] { name }));
            var found = Assert.Single(service.FindProducts(ByName, new object[] { renamed }));
            Assert.Equal(pen.ID, found.ID);
            // loaded keeps the version it was read with, so the stored version must be exactly one
            // higher after a single update.
            Assert.Equal(loaded.VersionNumber + 1, found.VersionNumber);

            // Only ink is deleted; the renamed pen must still be found.
            service.DeleteProduct(service.RetriveProduct(ink.ID));
            Assert.Empty(service.FindProducts(ByName, new object[] { ink.Name }));
            Assert.Single(service.FindProducts(ByName, new object[] { renamed }));
        }

        [Fact]
        public void UpdateWithStaleVersionFails()
        {
            var service = server.Service;
            var saved = service.SaveProduct(new UProductDTO { Name = "Cup " + Guid.NewGuid() });
            var fresh = service.RetriveProduct(saved.ID);
            fresh.Name = "Mug " + Guid.NewGuid();
            // This update raises the stored version, so saved now carries an outdated one.
            service.UpdateProduct(fresh);

            saved.Name = "Glass";
            // The stale update must fail through the proxy with NHibernate's exception type and
            // leave the stored name as fresh set it.
            Assert.Throws<StaleObjectStateException>(() => service.UpdateProduct(saved));
            Assert.Equal(fresh.Name, service.RetriveProduct(saved.ID).Name);
        }

        [Fact]
        public void FindProductsRefusesAQueryTheServerDoesNotHold()
        {
            // Any query string other than the ones the server holds is refused, whatever the
            // parameter values are.
            Assert.Throws<ArgumentException>(() => server.Service.FindProducts("from UProductDTO", null));
        }

        [Fact]
        public void ProvideServiceBeforeBuildSpringContextThrows()
        {
            // This is the test process's own ServiceFactory, which never built a Spring context;
            // only the server process did.
            var ex = Assert.Throws<ApplicationException>(() => ServiceFactory.ProvideService("UProductService"));
            Assert.Equal("Spring not initialized yet.", ex.Message);
        }
    }
}
