// Stand-in for Spring.NET's ProxyFactory (Spring.Aop): interface proxies that run an advice chain, built on
// Castle.Core's DynamicProxy (the framework's RealProxy under Mono serializes thrown exceptions, so it cannot
// pass on a non-serializable one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using AopAlliance.Aop;
using AopAlliance.Intercept;

namespace Spring.Aop.Framework
{
    public class ProxyFactory
    {
        private static readonly Castle.DynamicProxy.ProxyGenerator Generator = new Castle.DynamicProxy.ProxyGenerator();

        private readonly object target;
        private readonly List<IAdvice> advices = new List<IAdvice>();

        public ProxyFactory(object target)
        {
            this.target = target;
        }

        /// <summary>Adds an IMethodInterceptor or IThrowsAdvice; calls go through the advice in the order added.</summary>
        public void AddAdvice(IAdvice advice)
        {
            if (!(advice is IMethodInterceptor) && !(advice is IThrowsAdvice))
                throw new ArgumentException("Unsupported advice type " + advice.GetType().FullName);
            advices.Add(advice);
        }

        /// <summary>A proxy that implements every public interface of the target.</summary>
        public object GetProxy()
        {
            var interfaces = target.GetType().GetInterfaces().Where(i => i.IsVisible).ToArray();
            if (interfaces.Length == 0)
                throw new InvalidOperationException(target.GetType().FullName + " implements no interface to proxy");
            return Generator.CreateInterfaceProxyWithTarget(interfaces[0], interfaces.Skip(1).ToArray(), target,
                new AdviceChain(advices.ToArray()));
        }
    }

    /// <summary>Castle DynamicProxy interceptor that runs the advice chain for each call on the proxy.</summary>
    internal class AdviceChain : Castle.DynamicProxy.IInterceptor
    {
        private readonly IAdvice[] advices;

        public AdviceChain(IAdvice[] advices)
        {
            this.advices = advices;
        }

        public void Intercept(Castle.DynamicProxy.IInvocation invocation)
        {
            // MethodInvocationTarget is the target class's method that implements the called interface method.
            invocation.ReturnValue = new MethodInvocation(invocation.InvocationTarget, invocation.MethodInvocationTarget,
                invocation.Arguments, advices, 0).Proceed();
        }
    }

    /// <summary>The call at one position of the advice chain; Proceed runs the advice at that position.</summary>
    internal class MethodInvocation : IMethodInvocation
    {
        private readonly IAdvice[] advices;
        private readonly int position;

        public MethodInvocation(object target, MethodInfo method, object[] arguments, IAdvice[] advices, int position)
        {
            This = target;
            Method = method;
            Arguments = arguments;
            this.advices = advices;
            this.position = position;
        }

        public MethodInfo Method { get; private set; }

        public object[] Arguments { get; private set; }

        public object This { get; private set; }

        public object Proceed()
        {
            if (position == advices.Length)
                return Call(Method, This, Arguments);
            var next = new MethodInvocation(This, Method, Arguments, advices, position + 1);
            var interceptor = advices[position] as IMethodInterceptor;
            if (interceptor != null)
                return interceptor.Invoke(next);
            try
            {
                return next.Proceed();
            }
            catch (Exception ex)
            {
                var handler = AfterThrowing(advices[position], ex);
                if (handler != null)
                    Call(handler, advices[position], new object[] { Method, Arguments, This, ex });
                throw;
            }
        }

        /// <summary>The AfterThrowing overload whose exception parameter is nearest to the thrown type.</summary>
        private static MethodInfo AfterThrowing(IAdvice advice, Exception ex)
        {
            MethodInfo best = null;
            int bestDistance = int.MaxValue;
            foreach (var candidate in advice.GetType().GetMethods())
            {
                var parameters = candidate.GetParameters();
                if (candidate.Name != "AfterThrowing" || parameters.Length != 4 || !parameters[3].ParameterType.IsInstanceOfType(ex))
                    continue;
                int distance = 0;
                for (var type = ex.GetType(); type != null && type != parameters[3].ParameterType; type = type.BaseType)
                    distance++;
                if (distance < bestDistance)
                {
                    best = candidate;
                    bestDistance = distance;
                }
            }
            return best;
        }

        /// <summary>Calls by reflection and lets the called method's own exception through, not wrapped.</summary>
        private static object Call(MethodInfo method, object target, object[] arguments)
        {
            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
