using System;

namespace Org.Company.BusinessLogic.DataObjects
{
    /// <summary>
    /// A customer
    /// </summary>
    public class Customer
    {
        #region Properties

        /// <summary>
        /// The system id of the customer
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// name of the customer
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// first name of the customer
        /// </summary>
        public string FirstName { get; set;}

        /// <summary>
        /// address of the customer
        /// </summary>
        public string Address { get; set; }

        #endregion
    }
}
