/*
 * Reflection helpers that find an object's runtime type (IRealType implementers report their own),
 * create instances by type or by name across loaded assemblies, call methods and read static
 * properties by name, and turn property-access lambdas into dotted property paths. Property
 * listing and value reading go through PropertyInfoFactory, whose IPropertyInfo results feed the
 * name, value and attribute maps. CreatePropertyInfo keeps a static dictionary keyed by the type
 * name and the lambda's text. Each distinct expression is parsed once, and later calls return the
 * same dictionary instance. CreatePropertyName builds on that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Spring.Reflect;

namespace System
{
    public static class ReflectHelper
    {
        #region GetRealType
        /// <summary>
        /// 获取真实类型
        /// 如果对象实现了 IRealType,则返回其提供的真实类型,否则返回对象自身的类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Type GetRealType(object obj)
        {
            // Objects implementing IRealType report their own type instead of their runtime one; a
            // null obj skips this branch and throws at GetType.
            if (obj is IRealType)
            {
                //真实类型
                return (obj as IRealType).GetRealType();
            }

            return obj.GetType();
        }
        #endregion

        #region incloud 
        public static object CreateInstance(this Type type)
        {
            // Resolves the type again by full name within its own assembly and builds it through
            // the public parameterless constructor.
            return type.Assembly.CreateInstance(type.FullName);
        }
        /// <summary>
        /// 根据类型名创建实例
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static object CreateInstance(string typename, params object[] param)
        {
            // Assemblies are scanned in load order and the first one that resolves typename wins;
            // if none does, the method returns null.
            foreach (var item in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Assembly.GetType needs the namespace-qualified name and returns null rather than
                // throwing when the type is absent.
                var type = item.GetType(typename);
                if (type != null)
                {
                    if (param == null || param.Length == 0)
                    {
                        // With no arguments a public parameterless constructor is required; on a
                        // type lacking one the lookup returns null and the call throws.
                        return type.GetConstructor(Type.EmptyTypes).Invoke(param);
                    }
                    var paramTypes = new Type[param.Length];
                    for (int i = 0; i < param.Length; i++)
                    {
                        // A null argument leaves its slot null, since no type can be read from it.
                        if (param[i] != null) paramTypes[i] = GetRealType(param[i]);
                    }
                    type.GetMembers(BindingFlags.Instance | BindingFlags.CreateInstance);
                    // The first public constructor that reflection reports is called with param as
                    // given, so the argument count and order must match that constructor.
                    return type.GetConstructors()[0].Invoke(param);
                }
            }
            return null;
        }
        /// <summary>
        /// 方法反射
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="methodname"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static object Invoke(object obj, string methodname, params object[] param)
        {
            // The lookup uses the runtime type and the name alone, so an overloaded method throws
            // AmbiguousMatchException and a missing or non-public one yields null.
            return obj.GetType().GetMethod(methodname).Invoke(obj, param);
        }
        public static object StaticMemberValue(Type type, string proName)
        {
            var property = type.GetProperty(proName);
            if (property != null)
            {
                // Only public properties are found, and passing null as the target reads a static
                // property; an instance property would throw here.
                return property.GetValue(null, null);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as above, but the return value tells whether the property exists, so a null
        /// value can be told apart from a missing property.
        /// </summary>
        public static bool StaticMemberValue(Type type, string proName, out object value)
        {
            var property = type.GetProperty(proName);
            if (property != null)
            {
                value = property.GetValue(null, null);
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }
        /// <summary>
        /// 获取 IList 子项的类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Type GetArrayItemType(this Type type)
        {
            Type itemType = null;
            // Arrays carry an element type directly; otherwise the first generic argument is used,
            // e.g. List<int> gives int and Dictionary<string,int> gives string. A type with
            // neither has no arguments, and the index throws.
            if (type.HasElementType)
            {
                itemType = type.GetElementType();
            }
            else
            {
                itemType = type.GetGenericArguments()[0];
            }
            return itemType;
        }


        public static object[] GetValueArray(object obj, bool isSort)
        {
            // Uses the same factory arguments as GetNameArray, so with equal isSort the two arrays
            // can be paired by index when the factory yields the same order.
            return PropertyInfoFactory.GetProperties(obj, null, isSort, true).Select(p => p.GetValue(obj)).ToArray();

        }
        public static string[] GetNameArray(object obj, bool isSort)
        {
            return PropertyInfoFactory.GetProperties(obj, null, isSort, true).Select(p => p.Name).ToArray();
        }
        /// <summary>
        /// 获取指定对象的所有属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Dictionary<IPropertyInfo, object> PropertriesValues(object obj, params string[] exclues)
        {
            var propertyInfos = PropertyInfoFactory.GetProperties(obj, null, false, true);
            var dict = new Dictionary<IPropertyInfo, object>();
            foreach (var i in propertyInfos)
            {
                // Names in exclues are skipped by exact, case-sensitive match.
                if (exclues != null && exclues.Length > 0 && exclues.Contains(i.Name))
                {
                    continue;
                }
                dict.Add(i, i.GetValue(obj));
            }
            return dict;
        }

        /// <summary>
        /// 获取指定对象的所有属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Dictionary<string, object> NameValues(object obj)
        {
            var propertyInfos = PropertyInfoFactory.GetProperties(obj, null, false, true);
            var dict = new Dictionary<string, object>();
            foreach (var i in propertyInfos)
            {
                // Keyed by property name, so two properties sharing a name would make Add throw.
                dict.Add(i.Name, i.GetValue(obj));
            }
            return dict;
        }
        /// <summary>
        /// 缓存表达式终成员属性，请勿用做他途
        /// </summary>
        private static Dictionary<string, Dictionary<string, IPropertyInfo>> _cache = new Dictionary<string, Dictionary<string, IPropertyInfo>>();

        /// <summary>
        /// 生成 属性表达式
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static List<string> CreatePropertyName<TObject, TValue>(Expression<Func<TObject, TValue>> expression)
        {
            var dict = CreatePropertyInfo<TObject, TValue>(expression);
            if (dict == null || dict.Count == 0)
            {
                // An anonymous-object lambda with no member-access arguments yields an empty map,
                // reported here as null rather than an empty list.
                return null;
            }
            // This repeat call hits the cache the first call filled and returns the same
            // dictionary; its keys are dotted paths, e.g. "Address.City" for o => o.Address.City.
            return CreatePropertyInfo<TObject, TValue>(expression).Keys.ToList();
        }

        /// <summary>
        /// 生成 属性表达式
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static Dictionary<string, IPropertyInfo> CreatePropertyInfo<TObject, TValue>(Expression<Func<TObject, TValue>> expression)
        {
            //获取缓存标识符
            var cacheKey = typeof(TObject).FullName + ":" + expression.ToString();
            Console.WriteLine(cacheKey);
            // For TObject Person and o => o.Name the key is Person's full name, a colon, then "o
            // => o.Name", so lambdas differing only in parameter name get separate entries.
            if (!_cache.ContainsKey(cacheKey))
            {

                var body = expression.Body;

                //表达式的定义是 ，o=>o.PropertyInfo 或者 o=>new  o.PropertyInfo
                //1 表达式的成员是一个 属性访问表达式
                Dictionary<string, IPropertyInfo> propertyInfos = new Dictionary<string, IPropertyInfo>();
                switch (body.NodeType)
                {

                    // A single property access such as o => o.Name gives one entry.
                    case ExpressionType.MemberAccess:
                        {
                            var pcache = CreatePropertyName(body as MemberExpression);
                            propertyInfos.Add(pcache.Key, new NPropertyInfo(pcache.Value));
                        }
                        break;
                    // For o => new { o.Id, o.Name } each member-access argument adds an entry;
                    // constants or method calls are skipped, and the same path given twice makes
                    // Add throw.
                    case ExpressionType.New:
                        {
                            foreach (var item in (body as NewExpression).Arguments)
                            {
                                if (item.NodeType == ExpressionType.MemberAccess)
                                {
                                    var pcache = CreatePropertyName(item as MemberExpression);
                                    propertyInfos.Add(pcache.Key, new NPropertyInfo(pcache.Value));
                                }
                            }

                        }
                        break;
                    default:
                        propertyInfos = null;
                        // Other shapes, including the Convert node wrapping a value-type member
                        // when TValue is object, throw before anything is cached, so the same call
                        // throws again next time.
                        throw new Exception("无法识别的表达式:" + cacheKey);

                }
                _cache.Add(cacheKey, propertyInfos);
            }
            return _cache[cacheKey];

        }
        /// <summary>
        /// 生成 属性表达式
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private static KeyValuePair<string, PropertyInfo> CreatePropertyName(MemberExpression expression)
        {
            string expr = "";
            //如果 成员的是一个属性访问子表达式
            if (expression.Expression.NodeType == ExpressionType.MemberAccess)
            {

                // Recurses into the parent access first: for o.A.B.C the innermost call returns
                // "A", the next appends ".B", and this level appends ".C".
                var parentExpr = CreatePropertyName(expression.Expression as MemberExpression);
                expr += string.IsNullOrEmpty(expr) ? parentExpr.Key : "." + parentExpr.Key;
            }

            if (expression.Member is PropertyInfo)
            {
                var prop = expression.Member as PropertyInfo;
                expr += string.IsNullOrEmpty(expr) ? prop.Name : "." + prop.Name;
                // The key holds the whole path, but the PropertyInfo is the last property in the
                // chain, e.g. C for o.A.B.C.
                return new KeyValuePair<string, PropertyInfo>(expr, prop);
            }

            // A field anywhere in the chain, such as o.SomeField, ends here with an exception.
            throw new Exception("无法识别的表达式");
        }

        /// <summary>
        /// 获取静态成员 包含属性 和字段
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static MemberInfo[] GetStaticMembers(Type type)
        {
            // Binding is limited to public static members.
            return type.GetMembers(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField
                                                     | BindingFlags.SetField | BindingFlags.GetProperty | BindingFlags.SetProperty);
        }
        /// <summary>
        /// 生成属性与特性的对应关系，只包含带有该特性的属性
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Dictionary<string, TAttribute> PropertryAttribute<TAttribute>(Type type) where TAttribute : class
        {
            // Unlike the object overloads above, this passes the Type itself to the factory, with
            // sorting requested.
            var propertyinfos = PropertyInfoFactory.GetProperties(type, null, true, true);
            Dictionary<string, TAttribute> attributes = new Dictionary<string, TAttribute>();
            foreach (var item in propertyinfos)
            {
                // Inherited attributes are ignored, and only the first matching attribute on each
                // property is kept.
                var attrib = item.MemberInfo.GetCustomAttributes(typeof(TAttribute), false);
                if (attrib == null || attrib.Length == 0)
                {
                    continue;
                }
                attributes.Add(item.Name, attrib[0] as TAttribute);
            }
            return attributes;
        }
        #endregion

    }
}
