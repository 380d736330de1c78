/*
 * Attribute that carries a Type, given in its constructor and settable afterwards.
 */
namespace Spring.Reflect;

using System;

public class RealTypeAttribute : Attribute
{
	public Type Type { get; set; }

	public RealTypeAttribute(Type type)
	{
		Type = type;
	}
}
