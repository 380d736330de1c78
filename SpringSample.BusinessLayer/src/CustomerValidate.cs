/*
 * Validates a customer id by asking the ISearch assigned to Search whether that id is registered.
 */
using SpringSample.Contracts.DataLayer;
using SpringSample.Contracts.BusinessLayer;

namespace SpringSample.BusinessLayer
{
    /// <summary>
    /// The validation doesn't have to be static
    /// </summary>
    public class CustomerValidate : ICustomerValidate
    {

        private ISearch _search;

        public ISearch Search { get => _search; set => _search = value; }

        /// <summary>
        /// Virtual, so a subclass can replace the registration check.
        /// </summary>
        public virtual bool ValidateCustomer(int customerId)
        {
            return Search.IsCustomerIdRegistered(customerId);
        }
    }
}
