/*
 * Builds a Spring.NET service locator over an object factory that holds one GoldenCustomer
 * singleton, registered under ICustomer's full type name, so every lookup by that name returns the
 * same instance.
 */
using CommonServiceLocator;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Support;
using SalesManagementSystem.Infrastructure;
using SalesManagementSystem.Infrastructure.Interfaces;
using SalesManagementSystem.BusinessLogic;

namespace SalesManagementSystem.UI.BootStrappers
{
    public class SpringNetBootStrapper : CommonBootStrapper
    {
        protected override IServiceLocator CreateServiceLocator()
        {
            return new SpringServiceLocator(CreateObjectFactory());
        }

        private IListableObjectFactory CreateObjectFactory()
        {
            var objectFactory = new DefaultListableObjectFactory(false);
            RegisterTypes(objectFactory);
            return objectFactory;
        }

        private static void RegisterTypes(DefaultListableObjectFactory objectFactory)
        {
            // The key must match the name frmMain resolves; the GoldenCustomer is created here,
            // when the bootstrapper is constructed.
            objectFactory.RegisterSingleton(typeof (ICustomer).FullName, new GoldenCustomer());
        }
    }
}
