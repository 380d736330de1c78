namespace SpringSample.Contracts.DataLayer
{
    /// <summary>
    /// Data layer store of customers.
    /// </summary>
    public interface ICustomer
    {
        void Add(int customerId);
    }
}
