using System.ServiceModel;

namespace Contracts
{
    /// <summary>
    /// The service contract that ServiceHost's AddService serves and Client calls.
    /// </summary>
    [ServiceContract]
    public interface IAdd
    {
        [OperationContract]
        int Add(int x, int y);
    }
}
