/*
 * Runs the ProjectBase.SpringDaoGen program exactly as a user would, pointing it at sample
 * assemblies built under tests, and parses the Spring.NET XML files it writes into a fresh
 * temporary directory. Objects flattens each file to one comparable string. One test checks alias,
 * DAO and controller output; the other checks that a null domain produces only controllers.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class SpringDaoGenTests
    {
        static readonly XNamespace Ns = "http://www.springframework.net";

        /// <summary>
        /// For example, "ProjectBaseSample.Domain" maps to
        /// tests/ProjectBaseSampleDomain/bin/Debug/ProjectBaseSample.Domain.dll.
        /// </summary>
        static string Sample(string name) =>
            Path.Combine(ProgramRunner.Root, "tests", name.Replace(".", ""), "bin", "Debug", name + ".dll");

        // Runs the generator as a user does and returns the conf directory it wrote to.
        static string Generate(string domain)
        {
            var conf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(conf);
            // A single newline is fed on stdin, so a program that reads a line before exiting does
            // not wait. The domain argument arrives already quoted, or as the bare word null.
            ProgramRunner.Run(ProgramRunner.Exe("ProjectBase.SpringDaoGen", "ProjectBase.SpringDaoGen.exe"), "\n",
                $"\"{conf}\" {domain} DomainAliases.xml Daos.xml \"{Sample("ProjectBaseSample.Controllers")}\" Controllers.xml");
            return conf;
        }

        /// <summary>
        /// Each object becomes id=type followed by ";index:ref" for each child element of the given
        /// name, with objects joined by "|". The DomainAliases object is skipped because its
        /// entries are checked on their own. A child name such as "none" matches no element and
        /// yields only id=type.
        /// </summary>
        static string Objects(string conf, string file, string child) =>
            string.Join("|", XDocument.Load(Path.Combine(conf, file)).Descendants(Ns + "object")
                .Where(o => o.Attribute("id").Value != "DomainAliases")
                .Select(o => o.Attribute("id").Value + "=" + o.Attribute("type").Value + string.Concat(
                    o.Elements(Ns + child).Select(a => ";" + a.Attribute("index").Value + ":" + a.Attribute("ref").Value))));

        const string Controllers = "CustomersController=ProjectBaseSample.Controllers.CustomersController, ProjectBaseSample.Controllers;0:CustomerDao;1:OrderDao";

        [Fact]
        public void WritesAliasesDaosAndControllers()
        {
            var conf = Generate("\"" + Sample("ProjectBaseSample.Domain") + "\"");

            var aliases = XDocument.Load(Path.Combine(conf, "DomainAliases.xml")).Descendants(Ns + "entry")
                .Select(e => e.Attribute("key").Value + "=" + e.Attribute("value").Value);
            Assert.Equal(new[] {
                "CustomerAlias=ProjectBaseSample.Domain.Customer, ProjectBaseSample.Domain",
                "OrderAlias=ProjectBaseSample.Domain.Order, ProjectBaseSample.Domain" }, aliases);
            Assert.Equal("CustomerDao=ProjectBase.Data.NHibernateSupport.GenericDao<CustomerAlias>, ProjectBase.Data|"
                + "OrderDao=ProjectBase.Data.NHibernateSupport.GenericDaoWithTypedId<OrderAlias, Guid>, ProjectBase.Data",
                Objects(conf, "Daos.xml", "none"));
            Assert.Equal(Controllers, Objects(conf, "Controllers.xml", "constructor-arg"));
            // Reached only when every assertion passed, because a failed assertion throws first.
            Directory.Delete(conf, true);
        }

        [Fact]
        public void NullDomainWritesOnlyControllers()
        {
            var conf = Generate("null");

            // With the domain given as null, no alias or DAO file is written.
            Assert.Equal(new[] { "Controllers.xml" }, Directory.GetFiles(conf).Select(Path.GetFileName));
            Assert.Equal(Controllers, Objects(conf, "Controllers.xml", "constructor-arg"));
            Directory.Delete(conf, true);
        }
    }
}
