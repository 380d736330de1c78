/*
 * Holds a user record with an integer key, a username, a password and one Address; every property
 * reads and writes its own backing field unchanged.
 */
namespace Demo.Dao.Domain
{
    public class User
    {
        #region Constructors

        public User() { }

        #endregion

        #region Properties

        public virtual int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        public virtual string Username
        {
            get { return username; }
            set { username = value; }
        }
        public virtual string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Stores a reference, so several User objects can share one Address instance; null is
        /// accepted.
        /// </summary>
        public virtual Address Address
        {
            get { return address; }
            set { address = value; }
        }

        #endregion

        #region Private Fields

        private int userId;
        private string username;
        private string password;
        private Address address;

        #endregion
    }
}
