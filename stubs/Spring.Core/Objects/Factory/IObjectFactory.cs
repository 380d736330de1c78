// Stand-in for Spring.NET's object factory interfaces (Spring.Core), written from this repository's callers.
using System;
using System.Collections.Generic;

namespace Spring.Objects.Factory
{
    /// <summary>Gives objects by name.</summary>
    public interface IObjectFactory
    {
        /// <summary>The object registered or defined under the name; an unknown name throws NoSuchObjectDefinitionException.</summary>
        object GetObject(string name);

        object this[string name] { get; }
    }

    /// <summary>An object factory that can list its objects.</summary>
    public interface IListableObjectFactory : IObjectFactory
    {
        /// <summary>Every object (name -> object) that is an instance of the type.</summary>
        IDictionary<string, object> GetObjectsOfType(Type type);
    }

    /// <summary>An object defined with this type gives, under its name, what GetObject makes.</summary>
    public interface IFactoryObject
    {
        object GetObject();
    }

    /// <summary>An object that is told the factory which made it (before its init-method runs).</summary>
    public interface IObjectFactoryAware
    {
        IObjectFactory ObjectFactory { set; }
    }

    /// <summary>Thrown for a name that no definition or singleton has.</summary>
    public class NoSuchObjectDefinitionException : Exception
    {
        public NoSuchObjectDefinitionException(string name)
            : base("No object named '" + name + "' is defined")
        {
            ObjectName = name;
        }

        public string ObjectName { get; private set; }
    }
}
