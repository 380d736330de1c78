// Stand-in for Spring.NET's DefaultListableObjectFactory (Spring.Core): the object container that makes, wires
// and keeps the objects, written from this repository's callers and configs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Spring.Objects.Factory.Support
{
    public class DefaultListableObjectFactory : IListableObjectFactory
    {
        private const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly Dictionary<string, ObjectDefinition> definitions;
        private readonly Dictionary<string, object> singletons;
        private readonly List<string> names = new List<string>();

        public DefaultListableObjectFactory() : this(true)
        {
        }

        public DefaultListableObjectFactory(bool caseSensitive)
        {
            var comparer = caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;
            definitions = new Dictionary<string, ObjectDefinition>(comparer);
            singletons = new Dictionary<string, object>(comparer);
        }

        /// <summary>Registers a ready-made object; every GetObject of the name gives this instance.</summary>
        public void RegisterSingleton(string name, object instance)
        {
            if (!singletons.ContainsKey(name) && !definitions.ContainsKey(name))
                names.Add(name);
            singletons[name] = instance;
        }

        internal void RegisterObjectDefinition(string name, ObjectDefinition definition)
        {
            if (!definitions.ContainsKey(name))
                names.Add(name);
            definitions[name] = definition;
            singletons.Remove(name);
        }

        public object this[string name]
        {
            get { return GetObject(name); }
        }

        public object GetObject(string name)
        {
            object instance;
            if (singletons.TryGetValue(name, out instance))
                return instance;
            ObjectDefinition definition;
            if (!definitions.TryGetValue(name, out definition))
                throw new NoSuchObjectDefinitionException(name);
            instance = CreateObject(definition);
            if (definition.IsSingleton)
                singletons[name] = instance;
            return instance;
        }

        public IDictionary<string, object> GetObjectsOfType(Type type)
        {
            var result = new Dictionary<string, object>();
            foreach (var name in names.ToArray())
            {
                var instance = GetObject(name);
                if (type.IsInstanceOfType(instance))
                    result[name] = instance;
            }
            return result;
        }

        /// <summary>Makes the singletons, as a context does when it starts.</summary>
        internal void PreInstantiateSingletons()
        {
            foreach (var name in names.ToArray())
            {
                ObjectDefinition definition;
                if (definitions.TryGetValue(name, out definition) && definition.IsSingleton)
                    GetObject(name);
            }
        }

        private object CreateObject(ObjectDefinition definition)
        {
            var args = definition.ConstructorArgs
                .Select(a => new ArgumentValue { Name = a.Name, Value = Resolve(a.Value) })
                .ToList();
            object instance;
            // In this stub a factory-method is searched only among the instance methods of the
            // object named by FactoryObject; Spring.NET can also call a static factory-method on
            // the type of the definition, which this stub cannot.
            if (definition.FactoryMethod != null)
            {
                var factory = GetObject(definition.FactoryObject);
                var factoryType = factory.GetType();
                var methods = factoryType.GetMethods(AnyInstance)
                    .Where(m => m.Name == definition.FactoryMethod).ToArray<MethodBase>();
                object[] values;
                var method = Bind(methods, args, out values, factoryType.FullName + "." + definition.FactoryMethod);
                instance = Call(() => method.Invoke(factory, values));
            }
            else
            {
                var type = TypeResolver.Resolve(definition.TypeName);
                object[] values;
                var constructor = (ConstructorInfo)Bind(type.GetConstructors(AnyInstance), args, out values, type.FullName + " constructor");
                instance = Call(() => constructor.Invoke(values));
            }

            foreach (var property in definition.Properties)
            {
                var info = instance.GetType().GetProperty(property.Key, BindingFlags.Public | BindingFlags.Instance);
                if (info == null)
                    throw new InvalidOperationException("Type " + instance.GetType().FullName + " has no property '" + property.Key + "'");
                object value;
                int score;
                if (!TryConvert(Resolve(property.Value), info.PropertyType, out value, out score))
                    throw new InvalidOperationException("Cannot convert the value of property '" + property.Key + "' to " + info.PropertyType.FullName);
                Call(() => { info.SetValue(instance, value, null); return null; });
            }

            var aware = instance as IObjectFactoryAware;
            if (aware != null)
                aware.ObjectFactory = this;

            if (definition.InitMethod != null)
            {
                var init = instance.GetType().GetMethod(definition.InitMethod, AnyInstance, null, Type.EmptyTypes, null);
                if (init == null)
                    throw new InvalidOperationException("Type " + instance.GetType().FullName + " has no init-method '" + definition.InitMethod + "'");
                Call(() => init.Invoke(instance, null));
            }

            // Only the product of an IFactoryObject is returned, and it is cached when the
            // definition is a singleton; Spring.NET also gives the factory object itself for the
            // name prefixed with '&', which this stub does not.
            var factoryObject = instance as IFactoryObject;
            return factoryObject != null ? factoryObject.GetObject() : instance;
        }

        /// <summary>Turns refs and lists into objects; literal strings stay strings until the target type is known.</summary>
        private object Resolve(object value)
        {
            var reference = value as ObjectReference;
            if (reference != null)
                return GetObject(reference.Name);
            var list = value as ManagedList;
            if (list != null)
            {
                var resolved = new ManagedList();
                resolved.AddRange(list.Select(Resolve));
                return resolved;
            }
            return value;
        }

        /// <summary>Picks the method or constructor whose parameters take the arguments with the fewest conversions.</summary>
        private static MethodBase Bind(MethodBase[] candidates, List<ArgumentValue> args, out object[] values, string what)
        {
            MethodBase best = null;
            values = null;
            int bestScore = int.MaxValue;
            foreach (var candidate in candidates)
            {
                var parameters = candidate.GetParameters();
                if (parameters.Length != args.Count)
                    continue;

                var slots = new object[parameters.Length];
                var filled = new bool[parameters.Length];
                int score = 0;
                bool fits = true;
                foreach (var arg in args)
                {
                    // In this stub arguments are matched to parameters by name alone, so an
                    // argument without a matching parameter name makes the candidate fail;
                    // Spring.NET also matches constructor arguments by index and by type.
                    int position = Array.FindIndex(parameters, p => p.Name == arg.Name);
                    int argScore;
                    if (position < 0 || filled[position]
                        || !TryConvert(arg.Value, parameters[position].ParameterType, out slots[position], out argScore))
                    {
                        fits = false;
                        break;
                    }
                    filled[position] = true;
                    score += argScore;
                }
                if (!fits)
                    continue;
                if (score < bestScore)
                {
                    best = candidate;
                    bestScore = score;
                    values = slots;
                }
            }
            if (best == null)
                throw new InvalidOperationException("No " + what + " takes the " + args.Count + " configured argument(s)");
            return best;
        }

        /// <summary>Converts a resolved value to the target type; the score counts how loose the match is.</summary>
        private static bool TryConvert(object value, Type target, out object result, out int score)
        {
            result = value;
            score = 0;
            var list = value as ManagedList;
            if (list != null)
                return TryConvertList(list, target, out result, out score);

            var text = value as string;
            if (text == null || target == typeof(string))
            {
                score = value.GetType() == target ? 0 : 1;
                return target.IsInstanceOfType(value);
            }
            score = 1;
            try
            {
                if (target == typeof(Type))
                {
                    result = TypeResolver.Resolve(text);
                    return true;
                }
                var converter = TypeDescriptor.GetConverter(target);
                if (!converter.CanConvertFrom(typeof(string)))
                    return false;
                result = converter.ConvertFromInvariantString(text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Converts a list to an array of the target's element type.</summary>
        private static bool TryConvertList(ManagedList list, Type target, out object result, out int score)
        {
            score = 1;
            result = null;
            if (!target.IsArray)
                return false;
            var array = Array.CreateInstance(target.GetElementType(), list.Count);
            for (var i = 0; i < list.Count; i++)
            {
                object converted;
                int itemScore;
                if (!TryConvert(list[i], target.GetElementType(), out converted, out itemScore))
                    return false;
                array.SetValue(converted, i);
            }
            result = array;
            return true;
        }

        /// <summary>Runs a reflective call and lets the called code's own exception reach the caller.</summary>
        private static object Call(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
