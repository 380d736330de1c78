/*
 * Reports whether a customer id is registered, using a new data-layer Search.
 */
using DirectDependence.DataLayer;

namespace DirectDependence.BusinessLayer
{
    public class CustomerValidate
    {
        /// <summary>
        /// Virtual, so a subclass can override the lookup.
        /// </summary>
        public virtual bool ValidateCustomer(int customerId)
        {
            Search search = new Search();

            return search.IsCustomerIdRegistered(customerId);
        }
    }
}
