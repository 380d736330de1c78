/*
 * Decides registration from the id's value alone, with no stored data.
 */
namespace DirectDependence.DataLayer
{
    public class Search
    {
        public bool IsCustomerIdRegistered(int customerId)
        {
            // Zero and negative ids also count as registered.
            if (customerId < 10)
            {
                return true;
            }
            return false;
        }
    }
}
