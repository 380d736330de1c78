/*
 * Builds per-type lists of public instance fields and properties, wrapped as IPropertyInfo,
 * optionally cached by type name, then filtered and sorted by name. GetProperties does the work,
 * and GetPropertiesHash and GetProperty index its result by name. The target type comes from an
 * IRealType, a Type, or the object's runtime type, in that order.
 */
namespace Spring.Reflect;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public class PropertyInfoFactory
{
	private class PropertyInfoCompare : IComparer<IPropertyInfo>
	{
		public int Compare(IPropertyInfo x, IPropertyInfo y)
		{
			return x.Name.CompareTo(y.Name);
		}
	}

	/// <summary>
	/// Shared static cache keyed by Type.FullName, holding the unfiltered and unsorted list built
	/// by CreateProperies.
	/// </summary>
	private static Dictionary<string, List<IPropertyInfo>> _cache = new Dictionary<string, List<IPropertyInfo>>();

	public static Dictionary<string, IPropertyInfo> GetPropertiesHash(object obj, Predicate<IPropertyInfo> exclude = null, bool isSort = true, bool cache = true)
	{
		// ToDictionary throws if two entries share a name.
		return GetProperties(obj, exclude, isSort, cache).ToDictionary((IPropertyInfo t) => t.Name);
	}

	/// <summary>
	/// Builds the whole name dictionary on each call, then returns null when the name is absent or
	/// was excluded.
	/// </summary>
	public static IPropertyInfo GetProperty(object obj, string name, Predicate<IPropertyInfo> exclude = null, bool isSort = true, bool cache = true)
	{
		Dictionary<string, IPropertyInfo> propertiesHash = GetPropertiesHash(obj, exclude, isSort, cache);
		if (propertiesHash.ContainsKey(name))
		{
			return propertiesHash[name];
		}
		return null;
	}

	public static IPropertyInfo[] GetProperties(object obj, Predicate<IPropertyInfo> exclude = null, bool isSort = true, bool cache = true)
	{
		Type type = GetType(obj);
		List<IPropertyInfo> list = null;
		if (cache)
		{
			if (_cache.ContainsKey(type.FullName))
			{
				list = _cache[type.FullName];
			}
			else
			{
				list = CreateProperies(type);
				_cache.Add(type.FullName, list);
			}
			// Copied so that Filter and Sort change only this call's list, never the cached one.
			list = new List<IPropertyInfo>(list);
		}
		else
		{
			list = CreateProperies(type);
		}
		Filter(exclude, list);
		if (isSort)
		{
			list.Sort(new PropertyInfoCompare());
		}
		return list.ToArray();
	}

	private static Type GetType(object obj)
	{
		// IRealType is checked first, so its GetRealType result wins over the object's own type.
		if (obj is IRealType)
		{
			return (obj as IRealType).GetRealType();
		}
		if (obj is Type)
		{
			return obj as Type;
		}
		return obj.GetType();
	}

	/// <summary>
	/// Fields come before properties; without sorting, that order is kept.
	/// </summary>
	private static List<IPropertyInfo> CreateProperies(Type type)
	{
		List<IPropertyInfo> list = new List<IPropertyInfo>();
		list.AddRange(GetTypeFields(type));
		list.AddRange(GetTypeProperies(type));
		return list;
	}

	private static List<IPropertyInfo> GetTypeFields(Type type)
	{
		MemberInfo[] members = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.SetField);
		List<IPropertyInfo> list = new List<IPropertyInfo>(members.Length);
		foreach (MemberInfo member in members)
		{
			if (member is FieldInfo)
			{
				list.Add(new NFieldInfo(member as FieldInfo));
			}
		}
		return list;
	}

	private static List<IPropertyInfo> GetTypeProperies(Type type)
	{
		MemberInfo[] members = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty);
		List<IPropertyInfo> list = new List<IPropertyInfo>(members.Length);
		foreach (MemberInfo member in members)
		{
			if (member is PropertyInfo)
			{
				list.Add(new NPropertyInfo(member as PropertyInfo));
			}
		}
		return list;
	}

	/// <summary>
	/// Walks from the end so RemoveAt never shifts an index that is still to be visited; a null
	/// predicate keeps everything.
	/// </summary>
	private static void Filter(Predicate<IPropertyInfo> exclude, List<IPropertyInfo> result)
	{
		if (exclude == null)
		{
			return;
		}
		int index = result.Count - 1;
		while (index >= 0)
		{
			if (exclude(result[index]))
			{
				result.RemoveAt(index);
			}
			index--;
		}
	}
}
