// Stand-in for Spring.NET's throws advice marker (Spring.Aop), written from this repository's callers.
using AopAlliance.Aop;

namespace Spring.Aop
{
    /// <summary>
    /// Marker: when the target throws, the proxy calls the advice's public
    /// AfterThrowing(MethodInfo method, object[] args, object target, TException exception) overload whose
    /// exception type is the closest match for the thrown one, then lets the exception go on to the caller.
    /// </summary>
    public interface IThrowsAdvice : IAdvice
    {
    }
}
