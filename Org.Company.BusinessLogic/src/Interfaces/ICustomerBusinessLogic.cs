using System;
using Org.Company.BusinessLogic.DataObjects;

namespace Org.Company.BusinessLogic.Interfaces
{
    /// <summary>
    /// Interface of the CustomerBusinessLogic, needed by Spring.NET
    /// </summary>
    public interface ICustomerBusinessLogic
    {
        /// <summary>
        /// Creates a new business object for a customer
        /// </summary>
        Customer CreateNewCustomer();

        /// <summary>
        /// Reads a new customer out of the system via the given id
        /// </summary>
        Customer ReadCustomer(Guid oId);

        /// <summary>
        /// Saves a customer to the underlying data system
        /// </summary>
		void SaveCustomer(Customer oCustomer);

        /// <summary>
        /// Deletes a customer out of the data storing instanz
        /// </summary>
        void DeleteCustomer(Customer oCustomer);
    }
}
