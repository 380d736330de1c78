/*
 * Holds an address as plain data: an integer key and a text value, each kept in a backing field
 * and exposed through a virtual property without checks.
 */
namespace Demo.Dao.Domain
{
    public class Address
    {
        #region Constructors

        public Address() { }

        #endregion

        #region Properties

        public virtual int AddressId
        {
            get { return addressId; }
            set { addressId = value; }
        }
        public virtual string AddressInfo
        {
            get { return addressInfo; }
            set { addressInfo = value; }
        }

        #endregion 

        #region Private Fields

        private int addressId;
        private string addressInfo;

        #endregion
    }
}
