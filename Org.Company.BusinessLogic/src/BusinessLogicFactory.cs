using Org.Company.BusinessLogic.Interfaces;
using Spring.Aop.Framework;
using Org.Company.BusinessLogic.PermissionManagement;

namespace Org.Company.BusinessLogic
{
    /// <summary>
    /// factory class for the BusinessLogic
    /// </summary>
    public sealed class BusinessLogicFactory
    {
        /// <summary>
        /// Create a business logic for reading and writing with transaction support (all read/write methods are in a transaction) manipulation of customers.
        /// </summary>
        /// <returns>The business logic for the customer manipulation.</returns>
        public ICustomerBusinessLogic CreateCustomerBusinessLogic()
        {
            // Spring.NET proxies the interface that CustomerBusinessLogic implements, so callers
            // only get permission checks through the returned ICustomerBusinessLogic, never by
            // using the class directly.
            ProxyFactory oFactory = new ProxyFactory(new CustomerBusinessLogic());

            //add permission advice
            oFactory.AddAdvice(new PermissionManagement.PermissionAdvice());

            // The "as" cast returns null instead of throwing if the proxy does not implement the
            // interface.
            return oFactory.GetProxy() as ICustomerBusinessLogic;
        }
    }
}
