/*
 * Builds a Unity-backed service locator that maps ICustomer to GoldenCustomer under a name equal
 * to ICustomer's full type name.
 */
using CommonServiceLocator;
using Unity;
using SalesManagementSystem.Infrastructure;
using SalesManagementSystem.Infrastructure.Interfaces;
using SalesManagementSystem.BusinessLogic;

namespace SalesManagementSystem.UI.BootStrappers
{
    public class UnityBootStrapper : CommonBootStrapper
    {
        protected override IServiceLocator CreateServiceLocator()
        {
            var container = new UnityContainer();
            RegisterTypes(container);
            return new UnityServiceLocator(container);
        }

        private static void RegisterTypes(IUnityContainer container)
        {
            // With Unity's default transient lifetime, each resolve by this name creates a new
            // GoldenCustomer, unlike the Spring.NET singleton; the name must match the one frmMain
            // resolves.
            container.RegisterType<ICustomer,GoldenCustomer>(typeof(ICustomer).FullName);
        }
    }
}
