/*
 * Keeps the bootstrapper last passed to Initialize in a static field; the BootStrapper property
 * returns it, or null before any Initialize call.
 */
namespace SalesManagementSystem.UI
{
    public class BootStrapperManager
    {
        private static BootStrappers.CommonBootStrapper _bootStrapper;

        public static void Initialize(BootStrappers.CommonBootStrapper bootStrapper)
        {
            _bootStrapper = bootStrapper;
        }

        public static BootStrappers.CommonBootStrapper BootStrapper
        {
            get { return _bootStrapper; }
        }
    }
}
