using System; 
using Spring.Context;
using Spring.Context.Support;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace SpringClient.Service
{
	/// <summary>
	/// This Class provides factory support for service instances. It also
	/// publishes services for the remote clients.
	/// It provides a method to load Spring context. Usually the services are
	/// initialized along with the Spring framework.
	///  BuildSpringContext, ProvideService, ExposeServices..
	/// </summary>
	public class ServiceFactory
	{
		private static IApplicationContext m_AppContext = null;

		private ServiceFactory()
		{
			
		}

		/// <summary>
		/// Method to Expose the list of Services to the remote clients.
		/// </summary>
		/// <param name="services">The list of the service class types</param>
		public static void ExposeServices(params Type[] services)
		{

			//This Sample implementation exposes the service
			//using .Http Channels.. All remote aware object support marshal by ref call.

			HttpServerChannel httpChnl = new HttpServerChannel(8080);		
			ChannelServices.RegisterChannel(httpChnl);

			foreach(Type t in services)
				RemotingConfiguration.RegisterWellKnownServiceType(t,"ProductService",WellKnownObjectMode.SingleCall);
		}

		/// <summary>
		/// This method returns the service object from the Container by name.
		/// </summary>
		/// <param name="serviceName">The Service Name to be used as ioc mapping</param>
		/// <returns>The referenced service object</returns>
		/// An Exception will be raised if the Spring is not initialized yet.
		public static object ProvideService(string serviceName)
		{
			// If Spring not initialized, throw exception.
			if(m_AppContext == null)
				throw new ApplicationException("Spring not initialized yet.",null);
			
			return m_AppContext[serviceName];
		}

		/// <summary>
		/// This method initializes the Spring container and loads all the configured 
		/// service objects into the memory.
		/// </summary>
		public static void BuildSpringContext()
		{
			if(m_AppContext != null)
				return;

			try
			{
				//ContextRegistry will Load the services based on the
				//settings in the configuration file
				m_AppContext = ContextRegistry.GetContext();
				if(m_AppContext != null)
					Console.WriteLine (@"Spring Initialized Successfully.");
			}
			catch(Exception ex)
			{
				//Report the Error
				Console.WriteLine(@"Failed to Initialize the Spring context.");
				System.Diagnostics.Trace.WriteLine(ex.Message);
				throw;
			}
		}
	}
}
