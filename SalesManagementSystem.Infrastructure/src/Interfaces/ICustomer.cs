/*
 * Anything implementing this accepts a text message and returns nothing.
 */
namespace SalesManagementSystem.Infrastructure.Interfaces
{
    public interface ICustomer
    {
        void SendMessage(string message);
    }
}
