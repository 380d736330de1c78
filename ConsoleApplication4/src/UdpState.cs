/*
 * Carries the listening UdpClient through BeginReceive's state argument so each callback can end
 * and restart receiving on the same socket.
 */
using System.Net.Sockets;

namespace ConsoleApplication4
{
    class UdpState
    {
        private UdpClient udpClient;

        public UdpState(UdpClient client)
        {
            udpClient = client;
        }

        public UdpClient UdpClient
        {
            get
            {
                return udpClient;
            }
        }
    }
}
