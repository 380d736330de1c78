// Stand-in for the AOP Alliance interfaces that Spring.NET ships in Spring.Aop, written from this repository's callers.
using System.Reflection;
using AopAlliance.Aop;

namespace AopAlliance.Aop
{
    /// <summary>Marker of every advice that a proxy can run.</summary>
    public interface IAdvice
    {
    }
}

namespace AopAlliance.Intercept
{
    public interface IInterceptor : IAdvice
    {
    }

    /// <summary>Advice around a method call: Invoke decides whether and when Proceed runs the rest of the chain.</summary>
    public interface IMethodInterceptor : IInterceptor
    {
        object Invoke(IMethodInvocation invocation);
    }

    /// <summary>One call going through a proxy.</summary>
    public interface IMethodInvocation
    {
        /// <summary>The target class's method (not the interface's), so attributes on the class method are seen.</summary>
        MethodInfo Method { get; }

        object[] Arguments { get; }

        /// <summary>The target object.</summary>
        object This { get; }

        /// <summary>Runs the next advice in the chain, or at its end the target method; returns its result.</summary>
        object Proceed();
    }
}
