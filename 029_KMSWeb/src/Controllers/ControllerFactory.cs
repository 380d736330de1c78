using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Spring.Context;
using Spring.Context.Support;

namespace KMS.Web.Controllers
{
	public class ControllerFactory : DefaultControllerFactory
	{
		private static IApplicationContext SpringContext = ContextRegistry.GetContext();

		/// <summary>
		/// Resolves the Spring object named after the route, for example "News" gives
		/// "NewsController".
		/// </summary>
		public override IController CreateController(RequestContext requestContext, string controllerName)
		{
			try
			{
				return (IController) SpringContext.GetObject(controllerName + "Controller");
			}
			catch (Exception)
			{
				throw new HttpException(404, "resource not found");
			}
			
		}
	}
}
