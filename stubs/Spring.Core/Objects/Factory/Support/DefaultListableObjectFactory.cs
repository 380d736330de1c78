// Stand-in for Spring.NET's DefaultListableObjectFactory (Spring.Core): the object container that makes, wires
// and keeps the objects, written from this repository's callers and configs.
using System;
using System.Collections;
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

        /// <summary>Makes the singletons that are not lazy, as a context does when it starts.</summary>
        internal void PreInstantiateSingletons()
        {
            foreach (var name in names.ToArray())
            {
                ObjectDefinition definition;
                if (definitions.TryGetValue(name, out definition) && definition.IsSingleton && !definition.IsLazyInit)
                    GetObject(name);
            }
        }

        private object CreateObject(ObjectDefinition definition)
        {
            var args = definition.ConstructorArgs
                .Select(a => new ArgumentValue { Index = a.Index, Name = a.Name, Value = Resolve(a.Value) })
                .ToList();
            object instance;
            if (definition.FactoryMethod != null)
            {
                object factory = null;
                Type factoryType;
                if (definition.FactoryObject != null)
                {
                    factory = GetObject(definition.FactoryObject);
                    factoryType = factory.GetType();
                }
                else
                    factoryType = TypeResolver.Resolve(definition.TypeName);
                var flags = BindingFlags.Public | BindingFlags.NonPublic | (factory == null ? BindingFlags.Static : BindingFlags.Instance);
                var methods = factoryType.GetMethods(flags | BindingFlags.FlattenHierarchy)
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
                var info = instance.GetType().GetProperty(property.Key, BindingFlags.Public | BindingFlags.Instance)
                    ?? instance.GetType().GetProperty(property.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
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

            var factoryObject = instance as IFactoryObject;
            return factoryObject != null ? factoryObject.GetObject() : instance;
        }

        /// <summary>Turns refs, inner objects and lists into objects; literal strings stay strings until the target type is known.</summary>
        private object Resolve(object value)
        {
            var reference = value as ObjectReference;
            if (reference != null)
                return GetObject(reference.Name);
            var inner = value as ObjectDefinition;
            if (inner != null)
                return CreateObject(inner);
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
                bool trailingParams = parameters.Length == args.Count + 1
                    && parameters[parameters.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
                if (parameters.Length != args.Count && !trailingParams)
                    continue;

                var slots = new object[parameters.Length];
                var filled = new bool[parameters.Length];
                int score = 0, next = 0;
                bool fits = true;
                foreach (var arg in args)
                {
                    int position;
                    if (arg.Index.HasValue)
                        position = arg.Index.Value;
                    else if (arg.Name != null)
                        position = Array.FindIndex(parameters, p => p.Name == arg.Name);
                    else
                    {
                        while (next < filled.Length && filled[next]) next++;
                        position = next;
                    }
                    int argScore;
                    if (position < 0 || position >= args.Count || filled[position]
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
                if (trailingParams)
                    slots[parameters.Length - 1] = Array.CreateInstance(parameters[parameters.Length - 1].ParameterType.GetElementType(), 0);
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
            if (value == null)
                return !target.IsValueType || Nullable.GetUnderlyingType(target) != null;

            var list = value as ManagedList;
            if (list != null)
                return TryConvertList(list, target, out result, out score);

            var text = value as string;
            if (text == null || target == typeof(string))
            {
                score = value.GetType() == target ? 0 : 1;
                return target.IsInstanceOfType(value);
            }
            if (target == typeof(object))
            {
                score = 2;
                return true;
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

        private static bool TryConvertList(ManagedList list, Type target, out object result, out int score)
        {
            result = null;
            score = 1;
            Type element = null;
            if (target.IsArray)
                element = target.GetElementType();
            else if (target.IsGenericType && target.GetGenericArguments().Length == 1
                     && target.IsAssignableFrom(typeof(List<>).MakeGenericType(target.GetGenericArguments())))
                element = target.GetGenericArguments()[0];
            else if (target.IsAssignableFrom(typeof(ArrayList)))
                element = typeof(object);
            else
                return false;

            var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            foreach (var item in list)
            {
                object converted;
                int itemScore;
                if (!TryConvert(item, element, out converted, out itemScore))
                    return false;
                items.Add(converted);
            }
            if (target.IsArray)
            {
                var array = Array.CreateInstance(element, items.Count);
                items.CopyTo(array, 0);
                result = array;
            }
            else
                result = element == typeof(object) && !target.IsGenericType ? new ArrayList(items) : items;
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
