/*
 * Starts the ServiceHost program, waits for its ready line, runs the Client program and checks its
 * output for the result 7; the host is stopped in every case. A second test calls AddService
 * directly in-process.
 */
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class WcfTests
    {
        [Fact]
        public void ClientGetsTheSumFromTheServiceHost()
        {
            var host = ProgramRunner.Start(ProgramRunner.Exe("ServiceHost", "ServiceHost.exe"));
            try
            {
                // This blocks until the host reports that it is ready, and throws if the host
                // exits first, so the client never runs against a host that is not running.
                ProgramRunner.WaitFor(host, "Service is running...");
                var output = ProgramRunner.Run(ProgramRunner.Exe("Client", "Client.exe"));
                Assert.Contains("invocation result is :7", output);
            }
            finally { ProgramRunner.Stop(host); }
        }

        [Fact]
        public void AddServiceAdds()
        {
            Assert.Equal(7, new ServiceHost.AddService().Add(5, 2));
        }
    }
}
