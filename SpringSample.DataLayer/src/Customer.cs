namespace SpringSample.DataLayer
{
    using SpringSample.Contracts.DataLayer;

    /// <summary>
    /// Implementation of customer for data layer
    /// </summary>
    public class Customer : ICustomer
    {
        /// <summary>
        /// Add customer
        /// </summary>
        public void Add(int customerId)
        {
            // Nothing is stored here, so a later IsCustomerIdRegistered call does not see this
            // number as added.
            System.Console.WriteLine("Added new Customer Id :" + customerId);
        }
    }
}
