using System;
using System.Collections.Generic;

namespace Org.Company.BusinessLogic.PermissionManagement
{
    /// <summary>
    /// permission attribute for setting the permissions for operations
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
    public class PermissionAttribute : Attribute
    {
        #region constructors

        /// <summary>
        /// ctor.
        /// </summary>
        public PermissionAttribute(string sPermissionString)
        {
            // The string is parsed once here, and the resulting list is what the advice checks.
            AnalysePermissionString(sPermissionString);
        }
        #endregion

        #region private methods
        
        /// <summary>
        /// analyses the given permissions to get a list of them
        /// </summary>
        private void AnalysePermissionString(string sPermissionString)
        {
            // A null or empty string leaves the list empty, so the advice runs the method with no
            // check.
            if (!String.IsNullOrEmpty(sPermissionString))
            {
                // Names are split on commas only; "ReadCustomer, WriteCustomer" gives
                // "ReadCustomer" and " WriteCustomer".
                string[] aPermissions = sPermissionString.Split(new char[]{ ','});

                if (aPermissions != null && aPermissions.Length > 0)
                {
                    foreach (string sPermission in aPermissions)
                    {
                        // Trim removes the space after each comma. A trailing comma still adds an
                        // empty name, which can never be granted and so always denies access.
                        m_aPermissions.Add(sPermission.Trim());
                    }
                }
            }
        }
        #endregion

        #region private members
        /// <summary>
        /// the permissions needed for an operation
        /// </summary>
        private List<string> m_aPermissions = new List<string>();
        #endregion

        #region public members

        /// <summary>
        /// Get the identified permissions
        /// </summary>
        public List<string> GetNeededPermissions()
        {
            // The internal list itself is returned, so a caller that changes it changes what later
            // checks on this attribute instance ask for.
            return m_aPermissions;
        }
        #endregion
    }
}
