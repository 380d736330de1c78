// Stand-in for Spring.NET's object definitions (Spring.Core): what the XML reader collects for the factory.
using System.Collections.Generic;

namespace Spring.Objects.Factory.Support
{
    /// <summary>How one object is made: its type or factory method, constructor arguments, properties.</summary>
    internal class ObjectDefinition
    {
        public string TypeName;
        public bool IsSingleton = true;
        public string InitMethod;
        public string FactoryMethod;
        public string FactoryObject;
        public readonly List<ArgumentValue> ConstructorArgs = new List<ArgumentValue>();
        public readonly List<KeyValuePair<string, object>> Properties = new List<KeyValuePair<string, object>>();
    }

    /// <summary>A constructor (or factory method) argument, placed by its parameter's name.</summary>
    internal class ArgumentValue
    {
        public string Name;
        public object Value;
    }

    /// <summary>A value that names another object (ref).</summary>
    internal class ObjectReference
    {
        public string Name;
    }

    /// <summary>A &lt;list&gt;; its items are converted when the target type is known.</summary>
    internal class ManagedList : List<object>
    {
    }
}
