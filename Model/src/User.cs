/*
 * Holds a user's identifier, name, age, a boolean sex flag and a link to one Company, each kept in
 * a private field behind a virtual get/set property with no validation. The empty constructor
 * leaves the ID, name and company null, the age zero and the flag false.
 */
namespace Model
{
    /// <summary>
    /// User object.
    /// </summary>
    public class User
    {
        #region Member Variables
        
        private int? _userID;
        private string _userName;
        /// <summary>
        /// Any int is stored as given, including negative values.
        /// </summary>
        private int _userAge;
        private bool _userSex;
        /// <summary>
        /// Setting this reference does not add the user to that company's UserList, since the two
        /// links are separate fields.
        /// </summary>
        private Company _currentCompany;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public User() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// UserID.
        /// </summary>
        public virtual int? UserID
        {
            get {return _userID;}
            set {_userID = value;}
        }

        /// <summary>
        /// UserName.
        /// </summary>
        public virtual string UserName
        {
            get {return _userName;}
            set {_userName = value;}
        }

        /// <summary>
        /// UserAge.
        /// </summary>
        public virtual int UserAge
        {
            get {return _userAge;}
            set {_userAge = value;}
        }

        /// <summary>
        /// UserSex.
        /// </summary>
        public virtual bool UserSex
        {
            get {return _userSex;}
            set {_userSex = value;}
        }

        /// <summary>
        /// CurrentCompany.
        /// </summary>
        public virtual Company CurrentCompany
        {
            get {return _currentCompany;}
            set {_currentCompany = value;}
        }
        
        #endregion    
    } // End Class
} // End Namespace
