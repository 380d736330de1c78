// Stand-in for the remote end of RemotingClient (RemotingClient): the server that publishes an
// IHelloGenerator over .NET Remoting is not part of this repository.
using System;

namespace IocInCSharp
{
	/// <summary>
	/// The published object; it answers through the program's own CnHelloGenerator.
	/// </summary>
	public class RemoteHelloGenerator : MarshalByRefObject, IHelloGenerator
	{
		public string GetHelloString(string name)
		{
			return new CnHelloGenerator().GetHelloString(name);
		}
	}
}
