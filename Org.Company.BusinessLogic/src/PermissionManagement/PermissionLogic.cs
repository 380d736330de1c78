using System;
using System.Collections.Generic;
using Org.Company.BusinessLogic.DataObjects;

namespace Org.Company.BusinessLogic.PermissionManagement
{
    /// <summary>
    /// class for the permissions management
    /// </summary>
    public sealed class PermissionLogic
    {
        #region Constructors, Finalizers

        /// <summary>
        /// ctor. for internal use
        /// </summary>
        private PermissionLogic()
        {
            //set up a dictionary
            m_dictPermissions = new Dictionary<string, List<User>>(StringComparer.InvariantCultureIgnoreCase);
        }
        #endregion

        #region public functions
        /// <summary>
        /// checks the permissions of the user
        /// </summary>
        public void CheckPermissionsForUser(User oUser, List<string> aPermissions)
        {
            //arg check
            if (oUser == null)
                throw new ArgumentNullException("oUser");

            //ignore if there are no permissions requested
            if (aPermissions != null && aPermissions.Count > 0)
            {
                //iterate through the list and check each permission
                foreach (string sPermission in aPermissions)
                {
                    // A permission that was never added is treated as missing, so an unknown or
                    // misspelled name denies access instead of being ignored.
                    if (m_dictPermissions.ContainsKey(sPermission))
                    {
                        // Contains uses User's default reference equality, so a different User
                        // object with the same Name is not recognised.
                        if (m_dictPermissions[sPermission] == null
                            || !m_dictPermissions[sPermission].Contains(oUser))
                        {
                            //the permission is NOT available.
                            //send this information via exception.
                            throw new MissingPermissionException(oUser, sPermission);
                        }
                    }
                    else
                        //throw missingpermission exception too
                        throw new MissingPermissionException(oUser, sPermission);
                    
                }
            }
        }

        /// <summary>
        /// add a permission for the given user
        /// </summary>
        public void AddPermission(User oUser, string sPermission)
        {
            //arg check
            if (oUser == null)
                throw new ArgumentNullException("oUser");

            // An empty permission also raises ArgumentNullException, not ArgumentException.
            if (String.IsNullOrEmpty(sPermission))
                throw new ArgumentNullException("sPermission");

            // Keys compare with InvariantCultureIgnoreCase, so "readcustomer" and "ReadCustomer"
            // share one user list.
            if (!m_dictPermissions.ContainsKey(sPermission))
                m_dictPermissions.Add(sPermission, new List<User>());

            // Adding the same user twice leaves a single entry.
            if(!m_dictPermissions[sPermission].Contains(oUser))
                m_dictPermissions[sPermission].Add(oUser);
        }
        #endregion

        #region public members
        /// <summary>
        /// One shared instance holds every grant for the process; the dictionary has no locking, so
        /// concurrent AddPermission calls are not synchronised.
        /// </summary>
        public static PermissionLogic Instance = new PermissionLogic();

        #endregion

        #region private members

        /// <summary>
        /// matching of permissions and user to check it.
        /// </summary>
        private Dictionary<string, List<User>> m_dictPermissions;
        #endregion
    }

    /// <summary>
    /// exception that indicates that no permissions are allowed for the given user
    /// </summary>
    public class MissingPermissionException : ApplicationException
    {
        /// <summary>
        /// oUser is dereferenced here, so passing null throws NullReferenceException before the
        /// base constructor runs.
        /// </summary>
        public MissingPermissionException(Org.Company.BusinessLogic.DataObjects.User oUser, string sPermission)
            : base(oUser.Name + " does not have the permission " + sPermission)
        {
        }
    }
}
