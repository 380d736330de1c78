/*
 * Adds a customer through a data-layer Customer object created fresh for each call.
 */
using DirectDependence.DataLayer;

namespace DirectDependence.BusinessLayer
{
    public class CustomerProcessor
    {
        public void Add(int customerId)
        {
            Customer customer = new Customer();
            // Zero and negative ids throw here, so Customer.Add is never reached for them.
            if (customerId < 1)
                throw new System.Exception("Customer Id can't be less 1");
            customer.Add(customerId);
        }
    }
}
