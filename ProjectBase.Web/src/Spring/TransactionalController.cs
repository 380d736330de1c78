/*
 * Runs each MVC action through the Spring AOP interceptor chain of the proxy that is currently
 * wrapping the controller. InvokeActionMethod casts AopContext.CurrentProxy to IAdvised, so it
 * needs that proxy to be set for the current call. It then asks the proxy's advisor chain factory
 * for the interceptors that match the action's MethodInfo. It wraps the base MVC invocation in a
 * CallbackMethodInvocation, and Proceed runs those interceptors before the callback performs the
 * real action call.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web.Mvc;
using Spring.Aop.Framework;
using System.Web.Routing;
using Spring.Util;
using IAdvised = Spring.Aop.Framework.IAdvised;

namespace ProjectBase.Web.Spring
{
    /// <remarks>
    /// Subclass this controller to have all the controllers action methods proxied by Spring AOP framework for you.
    /// As with Spring use virtual for your action methods.
    /// </remarks>
    public class TransactionalController : Controller
    {
        /// <summary>
        /// One shared read-only empty list, used when the proxy has no advisors, so the chain
        /// factory is not asked.
        /// </summary>
        private static readonly IList EmptyList = ArrayList.ReadOnly(new ArrayList());

        protected override void InvokeActionMethod(MethodInfo methodInfo, RouteValueDictionary values)
        {
            IAdvised proxy = (IAdvised)AopContext.CurrentProxy;
            // With no advisors, Proceed goes straight to the join point, which runs the base
            // invocation.
            IList interceptors = proxy.Advisors.Length == 0 ? EmptyList : proxy.AdvisorChainFactory.GetInterceptors(proxy, null, methodInfo, GetType());

            // wrap the base.InvokeActionMethod(methodInfo) as a Spring.Aop.IMethodInvocation
            CallbackMethodInvocation invocation = new CallbackMethodInvocation(()=>{base.InvokeActionMethod(methodInfo,values);return null;}, this, GetType(), methodInfo, interceptors);

            // and let the interceptor chain doing it's magic
            invocation.Proceed();
        }

        [Serializable]
        public class CallbackMethodInvocation : AbstractMethodInvocation
        {
            #region CallbackHandler

            public delegate Object CallbackHandler();

            private CallbackHandler callback;

            #endregion

            public CallbackMethodInvocation(CallbackHandler callback, Object target, Type targetType, MethodInfo targetMethod, IList interceptors)
                :base(null, target, targetMethod, null, targetType, interceptors)
            {
                this.callback = callback;
            }

            protected override object InvokeJoinpoint()
            {
                try
                {
                    return callback();
                }
                catch (TargetInvocationException ex)
                {
                    // Callers see the action's own exception rather than the reflection wrapper.
                    throw ReflectionUtils.UnwrapTargetInvocationException(ex);
                }
            }

            protected override AopAlliance.Intercept.IMethodInvocation PrepareMethodInvocationForProceed(AopAlliance.Intercept.IMethodInvocation invocation)
            {
                // Each Proceed step gets a new invocation one interceptor further along, sharing
                // the same callback and interceptor list.
                return new CallbackMethodInvocation(callback, target, targetType, method, interceptors) { currentInterceptorIndex = this.currentInterceptorIndex + 1 };
            }
        }
    }
}
