namespace SpringSample.Contracts.BusinessLayer
{
    /// <summary>
    /// Business check of a customer id.
    /// </summary>
    public interface ICustomerValidate
    {
        bool ValidateCustomer(int customerId);
    }
}
