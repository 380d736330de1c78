/*
 * Computes the axis-aligned bounds of a sequence of Vector2D points, skipping null items. Two
 * overloads share the same logic, and C# picks the List one for List arguments.
 */
namespace Spring.Util;
using System;
using System.Collections.Generic;
using Spring.Drawing;

public static class Vector2Extension
{

	public static RectangleD GetRect(this IEnumerable<Vector2D> lst)
	{
		// Sentinels. For an empty or all-null input, minima stay at MaxValue and maxima at
		// MinValue.
		double minX = Double.MaxValue;
		double maxX = Double.MinValue;
		double minY = Double.MaxValue;
		double maxY = Double.MinValue;
		foreach (Vector2D item in lst)
		{
			if (item == null)
			{
				continue;
			}
			if (minX > item.X)
			{
				minX = item.X;
			}
			if (minY > item.Y)
			{
				minY = item.Y;
			}
			if (maxX < item.X)
			{
				maxX = item.X;
			}
			if (maxY < item.Y)
			{
				maxY = item.Y;
			}
		}
		// For points (1,5) and (3,2) this passes minX=1, minY=2, maxX=3, maxY=5.
		return new RectangleD(minX, minY, maxX, maxY);
	}

	public static RectangleD GetRect(this List<Vector2D> lst)
	{
		double minX = Double.MaxValue;
		double maxX = Double.MinValue;
		double minY = Double.MaxValue;
		double maxY = Double.MinValue;
		foreach (Vector2D item in lst)
		{
			if (item == null)
			{
				continue;
			}
			if (minX > item.X)
			{
				minX = item.X;
			}
			if (minY > item.Y)
			{
				minY = item.Y;
			}
			if (maxX < item.X)
			{
				maxX = item.X;
			}
			if (maxY < item.Y)
			{
				maxY = item.Y;
			}
		}
		return new RectangleD(minX, minY, maxX, maxY);
	}
}
