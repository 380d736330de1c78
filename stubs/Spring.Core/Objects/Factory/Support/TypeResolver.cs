// Stand-in for Spring.NET's type resolution (Spring.Core): "Ns.Type, Assembly" strings from configs to types.
using System;
using System.Reflection;

namespace Spring.Objects.Factory.Support
{
    internal static class TypeResolver
    {
        /// <summary>
        /// Resolves a CLR type name (generic types in CLR form, e.g. "Ns.Generic`1[[Ns.Arg, Asm]], Asm").
        /// An assembly given by its short name is loaded by that name, else the loaded assemblies are searched.
        /// </summary>
        public static Type Resolve(string name)
        {
            name = name.Trim();
            var type = Type.GetType(name, false);
            if (type != null)
                return type;

            int depth = 0, comma = -1;
            for (int i = 0; i < name.Length && comma < 0; i++)
            {
                if (name[i] == '[') depth++;
                else if (name[i] == ']') depth--;
                else if (name[i] == ',' && depth == 0) comma = i;
            }
            var typeName = comma < 0 ? name : name.Substring(0, comma).Trim();
            if (comma >= 0)
            {
                try
                {
                    type = Assembly.Load(name.Substring(comma + 1).Trim()).GetType(typeName, false);
                }
                catch (Exception)
                {
                }
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (type != null)
                    break;
                type = assembly.GetType(typeName, false);
            }
            if (type == null)
                throw new TypeLoadException("Could not load type '" + name + "'");
            return type;
        }
    }
}
