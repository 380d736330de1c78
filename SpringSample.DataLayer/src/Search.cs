namespace SpringSample.DataLayer
{
    using SpringSample.Contracts.DataLayer;

    /// <summary>
    /// Search class implementation for data layer
    /// </summary>
    public class Search : ISearch
    {
        /// <summary>
        /// Check customer id is registered or not
        /// </summary>
        public bool IsCustomerIdRegistered(int customerId)
        {
            // The cutoff is strict: 9 and any negative number count as registered, while 10 and
            // above do not.
            if (customerId < 10)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
