/*
 * Receives UDP datagrams on port 3340 through a chain of asynchronous callbacks, printing a fixed
 * number for each one, while Main blocks on console input to keep the process running.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ConsoleApplication4
{
    class Program
    {
        static void Main(string[] args)
        {
            UdpClient udp = new UdpClient(3340);
            udp.Client.ReceiveBufferSize = 3 * 1024 * 1024;

            udp.BeginReceive(new AsyncCallback(ReceiveCallback), new UdpState(udp));

            Console.ReadLine();
        }

        public static void ReceiveCallback(IAsyncResult ar)
        {
            UdpState s = ar.AsyncState as UdpState;

            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);

            byte[] data = s.UdpClient.EndReceive(ar, ref ep);

            // Starting the next receive before handling this datagram keeps one receive always
            // pending, so later datagrams are picked up.
            s.UdpClient.BeginReceive(new AsyncCallback(ReceiveCallback), s);

            try
            {
                Console.WriteLine(11111111111111);
            }
            catch (Exception)
            { }
        }
    }
}
