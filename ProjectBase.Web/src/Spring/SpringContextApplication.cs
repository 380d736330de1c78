using System.Web;
using MvcContrib;
using MvcContrib.ControllerFactories;
using MvcContrib.Interfaces;
using MvcContrib.Services;
using MvcContrib.Spring;
using ProjectBase.Core;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;
using System.Web.Mvc;

namespace ProjectBase.Web.Spring
{
    /// <summary>
    /// Extend this class in your own subclass to configure Spring.NET application context
    /// for an asp.net mvc Web application with a base implementation of <see cref="MvcContrib.Interfaces.IDependencyResolver"/>.
    /// </summary>
    public class SpringContextApplication : HttpApplication
    {
        public override void Init()
        {
            base.Init();

            ConfigureIoC();
        }
        
        private void ConfigureIoC()
        {
            WebApplicationContext context = ContextRegistry.GetContext() as WebApplicationContext;
            // Fails start-up here rather than on the first request when the context is missing or
            // of another type.
            Check.Ensure(context != null, "The configured context is either not a WebApplicationContext or has not been initialized.");

            // The resolver reads objects from this context's object factory, so controllers must
            // be defined there.
            MvcContrib.Services.DependencyResolver.InitializeWith(new SpringDependencyResolver(context.ObjectFactory));
            // Registered by type, leaving MVC to create the factory, which resolves controllers
            // through the resolver set just above.
            ControllerBuilder.Current.SetControllerFactory(typeof(IoCControllerFactory));
        }
    }
}
