// Stand-in for the remote end of RemotingClient (RemotingClient): publishes RemoteHelloGenerator
// as http://127.0.0.1:8091/HelloGenerator, the RemoteServerUrl of the client's App.config.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Threading;

namespace IocInCSharp
{
	public class ServerApp
	{
		public static void Main()
		{
			IDictionary props = new Hashtable();
			props["port"] = 8091;
			props["bindTo"] = "127.0.0.1";
			ChannelServices.RegisterChannel(new HttpChannel(props,
				new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider()), false);
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(RemoteHelloGenerator), "HelloGenerator", WellKnownObjectMode.SingleCall);

			Console.WriteLine("HelloGenerator listening on http://127.0.0.1:8091/HelloGenerator");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
