/*
 * Hands requests for the default page to MVC routing by temporarily pointing the request at the
 * application root.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace KMS.Web
{
    public class _Default : Page
    {

        public void Page_Load(object sender, EventArgs e)
        {
            string oldPath = Request.Path;
            // Routing then sees the root path and matches the default route. The original path is
            // restored after MVC has processed the request.
            System.Web.HttpContext.Current.RewritePath(Request.ApplicationPath, false);
            IHttpHandler httpHandler = new MvcHttpHandler();
            httpHandler.ProcessRequest(System.Web.HttpContext.Current);
            System.Web.HttpContext.Current.RewritePath(oldPath, false);
        }
    }
}
