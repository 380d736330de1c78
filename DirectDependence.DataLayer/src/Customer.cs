/*
 * Reports a customer addition only by writing the given id to the console.
 */
using System;

namespace DirectDependence.DataLayer
{
    public class Customer
    {
        public void Add(int customerId)
        {
            Console.WriteLine("Added new Customer Id :" + customerId.ToString());
        }
    }
}
