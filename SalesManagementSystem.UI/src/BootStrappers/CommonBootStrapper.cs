/*
 * Constructing any subclass calls its CreateServiceLocator and stores the result in the static
 * Locator, replacing the previous one.
 */
using CommonServiceLocator;

namespace SalesManagementSystem.UI.BootStrappers
{
    public abstract class CommonBootStrapper
    {
        public static IServiceLocator Locator;

        protected CommonBootStrapper()
        {
            Locator = CreateServiceLocator();
        }

        protected abstract IServiceLocator CreateServiceLocator();
    }
}
