namespace Spring.Util;
using System;
using System.Collections.Generic;
using Spring.Drawing;

public static class Vector2Extension
{

	/// <summary>
	/// Nulls are skipped. Empty or all-null input leaves the MaxValue/MinValue start values, so the
	/// rectangle is inverted rather than empty.
	/// </summary>
	public static RectangleD GetRect(this IEnumerable<Vector2D> lst)
	{
		double num = Double.MaxValue;
		double num2 = Double.MinValue;
		double num3 = Double.MaxValue;
		double num4 = Double.MinValue;
		foreach (Vector2D item in lst)
		{
			if (item == null)
			{
				continue;
			}
			if (num > item.X)
			{
				num = item.X;
			}
			if (num3 > item.Y)
			{
				num3 = item.Y;
			}
			if (num2 < item.X)
			{
				num2 = item.X;
			}
			if (num4 < item.Y)
			{
				num4 = item.Y;
			}
		}
		// Arguments go in the order min X, min Y, max X, max Y.
		return new RectangleD(num, num3, num2, num4);
	}

	/// <summary>
	/// Same scan as the IEnumerable overload. A List receiver binds here, so keep both in step.
	/// </summary>
	public static RectangleD GetRect(this List<Vector2D> lst)
	{
		double num = Double.MaxValue;
		double num2 = Double.MinValue;
		double num3 = Double.MaxValue;
		double num4 = Double.MinValue;
		foreach (Vector2D item in lst)
		{
			if (item == null)
			{
				continue;
			}
			if (num > item.X)
			{
				num = item.X;
			}
			if (num3 > item.Y)
			{
				num3 = item.Y;
			}
			if (num2 < item.X)
			{
				num2 = item.X;
			}
			if (num4 < item.Y)
			{
				num4 = item.Y;
			}
		}
		return new RectangleD(num, num3, num2, num4);
	}
}
