/*
 * Starts ConsoleApplication4 as its own process, sends it two one-byte UDP datagrams on loopback
 * port 3340, and expects the same line after each, whatever byte was sent.
 */
using System.Net.Sockets;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ConsoleApplication4Tests
    {
        [Fact]
        public void PrintsALineForEachDatagram()
        {
            var p = ProgramRunner.Start(ProgramRunner.Exe("ConsoleApplication4", "ConsoleApplication4.exe"));
            try
            {
                using (var udp = new UdpClient())
                {
                    // Gives the program time to bind its port; a datagram sent before that is
                    // dropped.
                    System.Threading.Thread.Sleep(1500);
                    udp.Send(new byte[] { 1 }, 1, "127.0.0.1", 3340);
                    Assert.Equal("11111111111111", p.StandardOutput.ReadLine());
                    udp.Send(new byte[] { 2 }, 1, "127.0.0.1", 3340);
                    Assert.Equal("11111111111111", p.StandardOutput.ReadLine());
                }
            }
            finally { ProgramRunner.Stop(p); }
        }
    }
}
