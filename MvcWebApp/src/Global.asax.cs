/*
 * Sets up the application at startup by loading log4net from configuration, installing a custom
 * controller factory and then filling the route table. Any unhandled error is reduced to its
 * innermost exception, logged with the request's form and query string, and then cleared.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using KMS.Web.Controllers;
using log4net;
using log4net.Config;

namespace MvcWebApp
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            //初始化Log4Net
	        XmlConfigurator.Configure();

            //MVC集成Spring.NET
            ControllerBuilder.Current.SetControllerFactory(typeof(ControllerFactory));

            RegisterRoutes(RouteTable.Routes);
        }

        /// <summary>
        /// One static logger named "Logger" is shared by the whole application.
        /// </summary>
        private static ILog logger = LogManager.GetLogger("Logger");

        //程序中出现的任何错误都会被捕捉到，并写入log4net配置中所定义的目标对象中
        protected void Application_Error(object sender, EventArgs e)
        {
            if (Server.GetLastError() != null)
            {
                // GetBaseException follows the inner exceptions, so the log shows the root cause
                // rather than a wrapping exception.
                System.Exception baseEx = Server.GetLastError().GetBaseException();
                System.Text.StringBuilder info = new System.Text.StringBuilder();

                info.Append(baseEx.Message);
                info.Append("\r\nSOURCE: " + baseEx.Source);
                info.Append("\r\nFORM: " + Request.Form.ToString());
                info.Append("\r\nQUERYSTRING: " + Request.QueryString.ToString());
                info.Append("\r\n引发当前异常的原因: " + baseEx.TargetSite);
                info.Append("\r\n堆栈跟踪: " + baseEx.StackTrace);

                logger.Error(info.ToString());

                //清除本次异常，以使应用程序顺利执行下去
                Server.ClearError();
            }
        }
        
        #region MVC路由扩展

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd resources skip MVC routing and go to their own handlers.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // For example "/Docs/Edit/5" gives controller Docs, action Edit and id "5", while "/"
            // falls back to Home and Index with an empty id.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Index", id = "" } // Parameter defaults
            );

        }

        #endregion


    }

}
