/*
 * Loads the .dll files from the application's base directory into the current AppDomain, one at a
 * time, skipping native callers and any file that fails.
 */
namespace Spring.Reflect;

using System;
using System.IO;
using System.Linq;
using System.Reflection;

public class AssemblyHelper
{
	public static void LoadAssemblies()
	{
		string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll");
		foreach (string file in files)
		{
			// Any path containing this name is skipped before a load is tried.
			if (file.Contains("NativeCaller.dll"))
			{
				continue;
			}
			// An exception from either call is swallowed by the empty catch, and the loop moves on
			// to the next file.
			try
			{
				Assembly assembly = Assembly.LoadFile(file);
				AppDomain.CurrentDomain.Load(assembly.FullName);
			}
			catch
			{
			}
		}
	}
}
