/*
 * Reflects over enum types and caches, per type, a list of member entries plus two dictionaries of
 * the same entries, one keyed by exact name and one by lowercased name. Each cache-backed method
 * calls InitCache before reading, so any public entry point can be called first. Reads and the
 * build all lock on the list cache. Generic overloads just pass typeof(T) to the Type versions.
 * The overload taking deleteItem skips the cache and builds a fresh list on each call. TryParse
 * checks the name against a cached dictionary before calling Enum.Parse, so only member names are
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Spring
{
    public class EnumHelper
    {
        /// <summary>
        /// Per enum type, every member entry in the order GetValues returns them, with Name from
        /// Enum.GetName, Value as the boxed enum value and NumberValue as that value converted to
        /// the underlying integer type; also the object locked for all three maps.
        /// </summary>
        static Dictionary<Type, List<EnumData>> _cache = new Dictionary<Type, List<EnumData>>();
        /// <summary>
        /// Same entries keyed by exact member name; used by GetEnumNameDic and by TryParse when
        /// ignoreCase is false.
        /// </summary>
        static Dictionary<Type, Dictionary<string, EnumData>> dicCache = new Dictionary<Type, Dictionary<string, EnumData>>();

        // 大小写不敏感
        static Dictionary<Type, Dictionary<string, EnumData>> dicCacheLowerName = new Dictionary<Type, Dictionary<string, EnumData>>();

        /// <summary>
        /// 初始化泛型缓存
        /// </summary>
        /// <param name="type"></param>
        private static void InitCache(Type type)
        {
            // The build and the readers' lookups of a type's entry run under this lock; the three
            // maps must be added together for a type to be seen as cached.
            lock (_cache)
            {
                // The check runs inside the lock, so a type is built only once. If an Add below
                // throws, none of the three maps gets the type, and each later call rebuilds and
                // throws again.
                if (!_cache.ContainsKey(type))
                {
                    List<EnumData> list = new List<EnumData>();
                    Dictionary<string, EnumData> dic = new Dictionary<string, EnumData>();
                    Dictionary<string, EnumData> dicLowerName = new Dictionary<string, EnumData>();
                    var underType = Enum.GetUnderlyingType(type);
                    foreach (var value in EnumHelper.GetValues(type))
                    {
                        // Example: for an enum backed by byte, a member equal to 3 gets
                        // NumberValue as a boxed byte 3, while Value stays the boxed enum.
                        var numberValue = ((IConvertible)value).ToType(underType, null);
                        EnumData data = new EnumData { Name = Enum.GetName(type, value), Value = value, NumberValue = numberValue };
                        list.Add(data);
                        // Names come from Enum.GetName on the value, so two members sharing one
                        // value give the same name twice and Add throws ArgumentException.
                        dic.Add(data.Name, data);
                        // Names equal after ToLower, such as Red and RED, also make Add throw.
                        dicLowerName.Add(data.Name.ToLower(), data);
                    }
                    // These Adds run only after the loop finishes, so a type appears in all three
                    // maps or in none.
                    _cache.Add(type, list);
                    dicCache.Add(type, dic);
                    dicCacheLowerName.Add(type, dicLowerName);
                }
            }
        }

        public static Dictionary<string, EnumData> GetEnumNameDic<T>()
        {
            return EnumHelper.GetEnumNameDic(typeof(T));
        }

        public static List<EnumData> GetEnumNameList(Type type)
        {
            InitCache(type);
            // Returns the cached list itself, so every caller gets the same instance.
            lock (_cache) return _cache[type];
        }


        public static EnumData? GetEnumData(Type type, string name)
        {
            // Null or empty returns null before the cache is touched, so a non-enum type is not
            // rejected on this path.
            if (string.IsNullOrEmpty(name))
                return null;
            name = name.ToLower();
            InitCache(type);
            Dictionary<string, EnumData> dic;
            lock (_cache) dic = dicCacheLowerName[type];
            if (!dic.ContainsKey(name))
                return null;
            return dic[name];
        }

        public static EnumData? GetEnumData<T>(T value)
        {
            var type = typeof(T);
            // A value with no single member name, such as 5 or a combined flags value "A, B", does
            // not match any key and yields null.
            string name = value.ToString().ToLower();

            InitCache(type);

            Dictionary<string, EnumData> dic;
            lock (_cache) dic = dicCacheLowerName[type];
            if (!dic.ContainsKey(name))
                return null;
            return dic[name];
        }

        public static List<EnumData> GetEnumNameList<T>()
        {
            return EnumHelper.GetEnumNameList(typeof(T));
        }


        public static List<EnumData> GetEnumNameList(Type type, string? deleteItem, string? nullValue)
        {
            List<EnumData> list = new List<EnumData>();
            // Only whether nullValue is empty matters. A non-empty one adds a leading entry whose
            // Value is an int 0, whatever the underlying type.
            if (!string.IsNullOrEmpty(nullValue))
                list.Add(new EnumData() { Name = "全部", Value = 0 });
            var underType = Enum.GetUnderlyingType(type);
            foreach (var value in EnumHelper.GetValues(type))
            {
                // Unlike the cached entries, Value here holds the underlying number and
                // NumberValue is left unset.
                var numberValue = ((IConvertible)value).ToType(underType, null);
                // Compared case-sensitively; a null or unmatched deleteItem removes nothing.
                if (Enum.GetName(type, value) != deleteItem)
                    list.Add(new EnumData() { Name = Enum.GetName(type, value), Value = numberValue });
            }
            return list;
        }
        public static Dictionary<string, EnumData> GetEnumNameDic(Type type)
        {
            InitCache(type);
            // Hands out the shared dictionary, so edits made by one caller are seen by every later
            // caller.
            lock (_cache) return dicCache[type];
        }


        /// <summary>
        /// 转换并大小写不敏感
        /// </summary>
        /// <param name="name"></param>
        /// <param name="enumType"></param>
        /// <param name="res"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public static bool TryParse(string name, Type enumType, out object res, bool ignoreCase = true)
        {
            // Called first to build the cache and to get the case-sensitive map that is used when
            // ignoreCase is false.
            Dictionary<string, EnumData> dic = EnumHelper.GetEnumNameDic(enumType);
            if (ignoreCase)
            {
                lock (_cache) dic = dicCacheLowerName[enumType];
                // A null name throws here, or in ContainsKey when ignoreCase is false.
                name = name.ToLower();
            }
            // Numeric text such as "1", which Enum.Parse would accept, is not a key and returns
            // false. Example: "RED" with ignoreCase is lowered to "red", found, and Enum.Parse
            // with ignoreCase maps it back to Red.
            if (dic.ContainsKey(name))
            {
                res = Enum.Parse(enumType, name, ignoreCase);
                return true;
            }
            res = null;
            return false;
        }

        /// <summary>
        /// 获取指定枚举所有的value值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T[] GetValues<T>()
        {
            Type enumType = typeof(T);

            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type '" + enumType.Name + "' is not an enum");
            }

            var list = new List<T>();

            // Literal fields are the enum's named constants; the instance field that holds an
            // enum's value is not literal and is skipped.
            var fields = from field in enumType.GetFields()
                         where field.IsLiteral
                         select field;

            foreach (FieldInfo field in fields)
            {
                // The fields are static, so the argument passed as the instance is ignored.
                object value = field.GetValue(enumType);
                list.Add((T)value);
            }

            return list.ToArray();
        } // End Function GetValues 

        /// <summary>
        /// 获取指定枚举所有的value值
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static object[] GetValues(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type '" + enumType.Name + "' is not an enum");
            }

            var list = new List<object>();

            var fields = from field in enumType.GetFields()
                         where field.IsLiteral
                         select field;

            foreach (FieldInfo field in fields)
            {
                object value = field.GetValue(enumType);
                list.Add(value);
            }

            return list.ToArray();
        } // End Function GetValues 

        public static T GetByName<T>(string name)
        {
            return default(T);
        }


        public static bool TryParse<T>(string name, out T res, bool ignoreCase = true)
        {
            object resobj;
            bool parsed = TryParse(name, typeof(T), out resobj, ignoreCase);
            if (parsed)
            {
                res = (T)resobj;
                return parsed;
            }
            res = default(T);
            return parsed;
        }
        public static T Parse<T>(string name, bool ignoreCase = true)
        {
            object res;
            // A name that fails the exact-name check becomes NotSupportedException instead of a
            // false result.
            if (TryParse(name, typeof(T), out res, ignoreCase))
                return (T)res;
            else
                throw new NotSupportedException($"无法将“{name}”转换为{typeof(T)?.ToString()}");
        }


    }
}
