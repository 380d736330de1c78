namespace SpringSample.Contracts.DataLayer
{
    /// <summary>
    /// Data layer lookup of customer ids.
    /// </summary>
    public interface ISearch
    {
        bool IsCustomerIdRegistered(int customerId);
    }
}
