// Stand-in for Spring.NET's application context interface (Spring.Core), written from this repository's callers.
using Spring.Objects.Factory;

namespace Spring.Context
{
    /// <summary>The objects of a program, made from its configuration.</summary>
    public interface IApplicationContext : IListableObjectFactory
    {
    }
}
