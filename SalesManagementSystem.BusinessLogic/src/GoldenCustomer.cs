/*
 * Answers the customer contract by printing each message it is sent to the console.
 */
using System;
using SalesManagementSystem.Infrastructure.Interfaces;

namespace SalesManagementSystem.BusinessLogic
{
    public class GoldenCustomer : ICustomer
    {
        public void SendMessage(string message)
        {
            Console.WriteLine("GoldenCustomer received: {0}", message);
        }
    }
}
