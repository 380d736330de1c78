using System;

using SpringClient.Service;
using SpringClient.Utility.Product;


namespace SpringClient 
{
	/// <summary>
	/// Summary description for MainClass.
	/// </summary>
	public class MainClass
	{
		[STAThread]
		static void Main(string[] args)
		{

			// Build the spring context...
			ServiceFactory.BuildSpringContext();

			// Expose the services for remoting..
			Type[] services = {typeof(RpcUProductService)};
			ServiceFactory.ExposeServices(services);
			
			Console.WriteLine("Service Exported. Server is running.");
			// Blocks so the process stays alive while the exported services are served; pressing
			// Enter lets Main return and the server stops.
			Console.ReadLine();


		}
	}
}
