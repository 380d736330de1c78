using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;

namespace KMS.Web.Controllers
{
	public class ControllerFactory : DefaultControllerFactory
	{
		private static IApplicationContext SpringContext = ContextRegistry.GetContext();

		/// <summary>
		/// Resolves the Spring object named after the route, for example "News" gives
		/// "NewsController". A name with no such object is not found (404); other errors pass on.
		/// </summary>
		public override IController CreateController(RequestContext requestContext, string controllerName)
		{
			try
			{
				return (IController) SpringContext.GetObject(controllerName + "Controller");
			}
			catch (NoSuchObjectDefinitionException)
			{
				throw new HttpException(404, "resource not found");
			}
			
		}
	}
}
