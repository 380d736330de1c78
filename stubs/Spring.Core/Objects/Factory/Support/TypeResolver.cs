// Stand-in for Spring.NET's type resolution (Spring.Core): "Ns.Type, Assembly" strings from configs to types.
using System;

namespace Spring.Objects.Factory.Support
{
    internal static class TypeResolver
    {
        /// <summary>Resolves an assembly-qualified CLR type name; throws TypeLoadException for an unknown one.</summary>
        public static Type Resolve(string name)
        {
            return Type.GetType(name.Trim(), true);
        }
    }
}
