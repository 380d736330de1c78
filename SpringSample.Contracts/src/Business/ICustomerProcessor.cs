namespace SpringSample.Contracts.Business
{
    /// <summary>
    /// Business processing of a new customer.
    /// </summary>
    public interface ICustomerProcessor
    {
        void Add(int customerId);
    }
}
