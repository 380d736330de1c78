using Org.Company.BusinessLogic.DataObjects;

namespace Org.Company.BusinessLogic
{
    /// <summary>
    /// the user provider, which provides the current user of the session.
    /// </summary>
    public sealed class UserProvider
    {
        /// <summary>
        /// The current user
        /// </summary>
        static public User CurrentUser { get; set; }
    }
}
