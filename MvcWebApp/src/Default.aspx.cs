/*
 * Hands this page's request to MVC, with the path briefly rewritten to the application root.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace MvcWebApp
{
    public class _Default : Page 
    {
        public void Page_Load(object sender, EventArgs e)
        {
            String path = Request.Path;
            // Routing then sees the root URL, so the default route's Home and Index values apply.
            System.Web.HttpContext.Current.RewritePath(Request.ApplicationPath, false);
            IHttpHandler httpHandler = new MvcHttpHandler();
            httpHandler.ProcessRequest(System.Web.HttpContext.Current);
            System.Web.HttpContext.Current.RewritePath(path, false);
        }
    }
}
