/*
 * Decides what to do with a customer ID by asking a new CustomerValidate about it, then either
 * passes the ID to a new CustomerProcessor or prints a message.
 */
using DirectDependence.BusinessLayer;
using System;

namespace DirectDependence.FacadeLayer
{
    public class DoWork
    {
        public virtual void DoProcessingWork(int customerId)
        {
            CustomerProcessor objCustomerProcessor = new CustomerProcessor();
            // Add runs only when ValidateCustomer returns false; a true result takes the else
            // branch.
            if (!IsCustomerValidate(customerId))
            {
                Console.WriteLine("Adding new customer ID");
                objCustomerProcessor.Add(customerId);
            }
            else
            {
                Console.WriteLine("Customer Id should be greater than 10");
            }
        }
        /// <summary>
        /// Being virtual, a subclass can replace the check that DoProcessingWork branches on.
        /// </summary>
        public virtual bool IsCustomerValidate(int customerId)
        {
            CustomerValidate objCustomerValidate = new CustomerValidate();
            return objCustomerValidate.ValidateCustomer(customerId);
        }
    }
}
