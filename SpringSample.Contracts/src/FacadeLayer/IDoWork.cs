namespace SpringSample.Contracts.FacadeLayer
{
    /// <summary>
    /// Facade that validates a customer id and adds the customer when it passes.
    /// </summary>
    public interface IDoWork
    {
        void DoProcessingWork(int customerId);
    }
}
