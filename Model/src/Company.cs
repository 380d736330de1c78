/*
 * Holds a company's identifier, name and the users tied to it, each kept in a private field behind
 * a virtual get/set property with no checks, so a subclass can override any accessor. The empty
 * constructor sets nothing, so all three start as null.
 */
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// Company object.
    /// </summary>
    public class Company
    {
        #region Member Variables
        
        private int? _companyID;
        private string _companyName;
        /// <summary>
        /// Replacing this list does not update any User's CurrentCompany, so the caller keeps both
        /// sides in step.
        /// </summary>
        private IList<User> _userList;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Company() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// CompanyID.
        /// </summary>
        public virtual int? CompanyID
        {
            get {return _companyID;}
            set {_companyID = value;}
        }

        /// <summary>
        /// CompanyName.
        /// </summary>
        public virtual string CompanyName
        {
            get {return _companyName;}
            set {_companyName = value;}
        }

        /// <summary>
        /// UserList.
        /// </summary>
        public virtual IList<User> UserList
        {
            get {return _userList;}
            set {_userList = value;}
        }
        
        #endregion    
    } // End Class
} // End Namespace
