namespace Org.Company.BusinessLogic.DataObjects
{
    /// <summary>
    /// Userclass. 
    /// This implementation matches the requirements for the permission manager
    /// </summary>
    public class User
    {
        #region Properties

        /// <summary>
        /// Name of the user
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
