/*
 * Passes a customer ID to an injected validator and, when validation returns false, hands the ID
 * to an injected processor to add. Both collaborators are supplied through the constructors.
 */
using System;
using SpringSample.Contracts.FacadeLayer;
using SpringSample.Contracts.BusinessLayer;
using SpringSample.Contracts.Business;


namespace SpringSample.FacadeLayer
{
    public class DoWork : IDoWork
    {
        protected ICustomerValidate _CustomerValidate;
        protected ICustomerProcessor _processor;
        public DoWork(ICustomerValidate customerValidate, ICustomerProcessor processor)
        {
            _CustomerValidate = customerValidate;
            _processor = processor;
        }
        /// <summary>
        /// With this constructor _processor stays null, so a call to Add needs the two-argument
        /// constructor.
        /// </summary>
        public DoWork(ICustomerValidate customerValidate)
        {
            _CustomerValidate = customerValidate;
        }
        public virtual void DoProcessingWork(int customerId)
        {
           // A false result from the validator leads to Add, while a true result only prints the
           // message.
           if (!IsCustomerValidate(customerId))
            {
               Console.WriteLine("Adding new customer ID");
               _processor.Add(customerId);
            }
            else
            {
               Console.WriteLine("Customer Id should be greater than 10");
            }

         
        }
        
        /// <summary>
        /// This is virtual, so an override changes which branch DoProcessingWork takes.
        /// </summary>
        public virtual bool IsCustomerValidate(int customerId)
        { 
            return _CustomerValidate.ValidateCustomer(customerId);
         }
    }
}
