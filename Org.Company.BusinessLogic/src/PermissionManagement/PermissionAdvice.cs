using AopAlliance.Intercept;

namespace Org.Company.BusinessLogic.PermissionManagement
{
    /// <summary>
    /// advice for the checking the permissions of a current user
    /// </summary>
    public class PermissionAdvice : IMethodInterceptor
    {
        /// <summary>
        /// Every listed permission of every attribute must pass before Proceed runs; the first
        /// missing one throws MissingPermissionException and the target method is never called.
        /// </summary>
        public object Invoke(IMethodInvocation oInvocation)
        {
            //check the needed permissions of the current user
            object[] aPermissionAttributes = oInvocation.Method.GetCustomAttributes(typeof(PermissionAttribute), true);

            // Methods without a PermissionAttribute run with no check at all.
            if (aPermissionAttributes != null 
                && aPermissionAttributes.Length > 0)
            {
                // If CurrentUser is null, CheckPermissionsForUser throws ArgumentNullException, so
                // an attributed method cannot run without a session user.
                foreach (PermissionAttribute oPermissionAttribute in aPermissionAttributes)
                {
                    //get the permission logic and check permissions.
                    //if there are no problems, the specified method will be executed, otherwise the method will raise an exception.
                    //if the permissions are not explicite set, the method will be executed too.
                    PermissionManagement.PermissionLogic.Instance.CheckPermissionsForUser(UserProvider.CurrentUser, oPermissionAttribute.GetNeededPermissions());
                }
            }

            //execute the desired methodes implementation
            return oInvocation.Proceed();
        }
    }
}
