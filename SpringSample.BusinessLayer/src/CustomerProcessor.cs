/*
 * Rejects customer ids below 1, then passes the remaining ids to an ICustomer that must be
 * assigned to Customer beforehand.
 */
using SpringSample.Contracts.Business;
using SpringSample.Contracts.BusinessLayer;
using SpringSample.Contracts.DataLayer;
using System;

namespace SpringSample.BusinessLayer
{
    /// <summary>
    /// Customer Processor as a business layer 
    /// </summary>
    public class CustomerProcessor : ICustomerProcessor
    {

        private ICustomer _customer;

        public ICustomer Customer { get => _customer; set => _customer = value; }

        public void Add(int customerId)
        {
           
            // An id of 0 or -5 throws here, so only ids of 1 or more ever reach Customer.Add.
            if (customerId < 1)
                throw new Exception("Customer Id can't be less 1");

            Customer.Add(customerId);
        }
    }
}
