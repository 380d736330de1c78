/*
 * Converts values that may be null or DBNull to a requested type through Convert.ChangeType. Null,
 * DBNull and empty text become null, or default(T) in the generic forms, which build on the object
 * form. Enum targets and Nullable<> targets are reduced to their underlying types before
 * converting.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spring.Util
{
    public static class Converters
    {
        public static object ChangeType(object toChangeObject, Type conversionType)
        {
            // Emptiness is tested through ToString, so any object whose text is empty becomes
            // null, not only an empty string.
            if (Convert.IsDBNull(toChangeObject) || toChangeObject == null || toChangeObject.ToString() == "")
            {
                return null;
            }
            if (conversionType.IsEnum)
            {
                // Gives the enum's underlying integral value, not an enum instance, and text input
                // must be numeric to convert.
                return Convert.ChangeType(toChangeObject, Enum.GetUnderlyingType(conversionType));
            }
            if (conversionType.IsGenericType && conversionType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                System.ComponentModel.NullableConverter nullableConverter = new System.ComponentModel.NullableConverter(conversionType);
                conversionType = nullableConverter.UnderlyingType;
                // A number does not unbox to an enum's T?, so a nullable enum gets the enum value.
                if (conversionType.IsEnum)
                    return Enum.ToObject(conversionType, Convert.ChangeType(toChangeObject, Enum.GetUnderlyingType(conversionType)));
            }
            return Convert.ChangeType(toChangeObject, conversionType);
        }

        public static T ChangeType<T>(object toChangeObject)
        {
            Type conversionType = typeof(T);
            var obj = ChangeType(toChangeObject, conversionType);
            // Null from the object form becomes default(T), e.g. 0 for int.
            if (obj == null) return default(T);
            return (T)obj;
        }

        public static T To<T>(object toChangeObject)
        {
            if (toChangeObject == null) return default(T);
            return ChangeType<T>(toChangeObject);
        }

        public static List<T> ChangeEnumerableType<T>(this IEnumerable enumerable)
        {
            List<T> list = new List<T>();
            foreach (var item in enumerable)
            {
                // Each item follows the same rules, so an empty-string item becomes default(T) in
                // the list rather than being dropped.
                list.Add(ChangeType<T>(item));
            }
            return list;
        }
    }
}
