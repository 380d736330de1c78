/*
 * Generates Spring.NET XML configuration files by loading compiled assemblies in reflection-only
 * mode and inspecting their types. For a domain assembly, it selects classes deriving from
 * PersistentObject or PersistentObjectWithTypedId<>, drops any that already have a type
 * implementing IDao or IDaoWithTypedId for them, and writes one type-alias entry and one
 * GenericDao object per remaining class. For a controller assembly, it writes one object per
 * selected type, with constructor-arg references to those DAO ids. Each document is built fresh
 * rather than read from disk, then saved over its path. The shared currentAssemblyPath must be set
 * before each load so the resolve handler can find dependencies beside the scanned assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Reflection;

using ProjectBase.Core.PersistenceSupport;

namespace ProjectBase.SpringDaoGen
{
	class Program
	{
		/// <summary>
		/// Written by each scan method just before loading and read by the resolve handler; the
		/// controller scan replaces the domain scan's value.
		/// </summary>
		static string currentAssemblyPath;
		/// <summary>
		/// Id type assumed when a persistent class's base type has no generic arguments;
		/// AddDaoObject also compares against it to choose plain GenericDao.
		/// </summary>
		private static Type DefaultType = typeof(int);

		// Parameters
		// 0- conf directory (may have spaces)
		// 1- domain assembly path(without ".." or remove check)
		// 2- Aliases configuration file name
		// 3- Daos configuration file name
		// 4- controllers assebmly path (without .. or remove check)
		// 5- Controllers configuration file name
		static void Main(string[] args)
		{
			// The first two arguments are read unconditionally, so at least two must be passed.
			string confDirectory = args[0];
			string assemblyPath = args[1];
			string aliasFilename = args.Length > 2 ? args[2] : "DomainAliases.xml";
			string daoFilename = args.Length > 3 ? args[3] : "Daos.xml";
			string controllerAssemblyPath = args.Length > 4 ? args[4] : null;
			string controllerFilename = args.Length > 5 ? args[5] : "Controllers.xml";

			// Paths are joined with a backslash, so a conf directory "conf" with defaults gives
			// "conf\Daos.xml".
			string daoPath = confDirectory + "\\" + daoFilename;
			string aliasPath = confDirectory + "\\" + aliasFilename;
			string controllerPath = confDirectory + "\\" + controllerFilename;

			// The literal string "null" skips DAO generation, allowing controllers to be generated
			// on their own.
			if (assemblyPath != "null")
			{
				IEnumerable<Type> types = GetPersistentObjectsFrom(assemblyPath);

				// When nothing is found, the alias and DAO files are left untouched.
				if (types.Count() > 0)
				{
					ConfigureDaos(aliasPath, daoPath, types);
				}
			}

			if (!String.IsNullOrEmpty(controllerAssemblyPath))
			{
				IEnumerable<Type> controllerTypes = GetControllersFrom(controllerAssemblyPath);

				if (controllerTypes.Count() > 0)
				{
					ConfigureControllers(controllerPath, controllerTypes);
				}
			}

			// Blocks until input arrives, keeping the console open.
			Console.Read();
		}

		private static void ConfigureControllers(string controllerPath, IEnumerable<Type> types)
		{
			// LoadXML()
			XDocument xmlController = LoadControllerXml(controllerPath);

			// foreach constructors => add constructor-args
			Dictionary<int, string> cstrArgs = new Dictionary<int, string>();
			foreach (Type t in types)
			{
				// OrderByDescending is stable, so when constructors tie on parameter count the
				// first one returned by GetConstructors is used.
				foreach (ConstructorInfo ci in t.GetConstructors().OrderByDescending(c => c.GetParameters().Length).Take(1))
				{
					// The dictionary is reused across types; clearing here keeps one controller's
					// arguments out of the next, and AddControllerObject consumes it before the
					// next clear.
					cstrArgs.Clear();
					foreach (ParameterInfo pi in ci.GetParameters())
					{
						// Matches by lowercased generic name, where `1 and `2 are the arity
						// suffixes; IDao<Customer> yields "CustomerDao", the same id AddDaoObject
						// writes for Customer.
						if (pi.ParameterType.IsGenericType && (pi.ParameterType.UnderlyingSystemType.Name.ToLower() == "idaowithtypedid`2" || pi.ParameterType.UnderlyingSystemType.Name.ToLower() == "idao`1"))
							cstrArgs.Add(pi.Position, pi.ParameterType.GetGenericArguments().First().Name + "Dao");
					}
					
					// One object element is written per controller, for its constructor with the most
					// parameters.
					AddControllerObject(xmlController, t, cstrArgs);
				}
			}
			
			// SaveXML()
			xmlController.Save(controllerPath);
		}

		private static void ConfigureDaos(string aliasPath, string daoPath, IEnumerable<Type> types)
		{
			// LoadXML()
			XDocument xmlAlias = LoadAliasXml(aliasPath);
			XDocument xmlDao = LoadDaoXml(daoPath);

			string alias;
			string dao;
			Type idT;
			// foreach type => call methods
			foreach (Type t in types)
			{
				alias = t.Name + "Alias";
				dao = t.Name + "Dao";
				idT = DefaultType;
				// PersistentObjectWithTypedId<string> yields string as the id type; a non-generic
				// PersistentObject base keeps int.
				if (t.BaseType.GetGenericArguments().Length > 0)
					idT = t.BaseType.GetGenericArguments()[0];

				AddAliasEntry(xmlAlias, alias, t);
				AddDaoObject(xmlDao, dao, alias, idT);
			}
			// SaveXML()
			xmlDao.Save(daoPath);
			xmlAlias.Save(aliasPath);
		}

		private static IEnumerable<Type> GetPersistentObjectsFrom(string assemblyPath)
		{
			currentAssemblyPath = assemblyPath;
			AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(CurrentDomain_ReflectionOnlyAssemblyResolve);

			// Reflection-only types are distinct from runtime types such as
			// typeof(PersistentObject), which is why the filters compare full names and generic
			// names instead of Type objects.
			Assembly assembly = Assembly.ReflectionOnlyLoadFrom(assemblyPath);
			// select t
			IEnumerable<Type> pers = assembly.GetTypes().Where(t => 
				t.IsClass && (
				t.BaseType.FullName == typeof(PersistentObject).FullName
				||
				(t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition().FullName == typeof(PersistentObjectWithTypedId<>).FullName)
				)
			);

			// Copying to a list lets types be removed while the deferred pers query is still being
			// enumerated.
			List<Type> pers_restricted = pers.ToList();

			// a type that already has its own Dao is removed from the result
			foreach (Type t in pers)
			{
				// A type counts as already having a DAO when any type in the assembly implements
				// IDao<T> or IDaoWithTypedId<T, ...> with T, by full name, as the first generic
				// argument.
				IEnumerable<Type> counter = assembly.GetTypes().Where(x =>
				x.GetInterfaces().Any (
					i => i.IsGenericType && (
					(i.UnderlyingSystemType.Name.ToLower() == "idao`1" && i.GetGenericArguments()[0].FullName == t.FullName) ||
					(i.UnderlyingSystemType.Name.ToLower() == "idaowithtypedid`2" && i.GetGenericArguments()[0].FullName == t.FullName)
					)
				)
				);

				if (counter.Count() > 0)
				{
					pers_restricted.Remove(t);
				}
			}
			
			return pers_restricted;
		}

		private static IEnumerable<Type> GetControllersFrom(string assemblyPath)
		{
			currentAssemblyPath = assemblyPath;
			AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(CurrentDomain_ReflectionOnlyAssemblyResolve);

			// All is true for an empty sequence, so a type with no public constructors is selected
			// as well; otherwise every constructor must take at least one parameter and only DAO
			// interface parameters.
			Assembly assembly = Assembly.ReflectionOnlyLoadFrom(assemblyPath);
			// select t
			IEnumerable<Type> controllers = assembly.GetTypes().Where(t =>
				t.GetConstructors().All(
					ci => (ci.GetParameters().Count() > 0 && ci.GetParameters().All(
						pi => pi.ParameterType.IsGenericType && (pi.ParameterType.UnderlyingSystemType.Name.ToLower() == "idaowithtypedid`2" || pi.ParameterType.UnderlyingSystemType.Name.ToLower() == "idao`1")
						))
				)
			);
			
			// The query is deferred, so Count in Main and the loop in ConfigureControllers each
			// re-run it.
			return controllers;
		}

		private static void AddAliasEntry(XDocument xmlAlias, string alias, Type t)
		{
			XNamespace xmlns = "http://www.springframework.net";
			
			// Elements live in the Spring namespace, so the XPath below needs the "ns" prefix
			// bound to it to match anything.
			XmlNameTable nt = new NameTable();
			XmlNamespaceManager nsm = new XmlNamespaceManager(nt);
			nsm.AddNamespace("ns", "http://www.springframework.net");

			// The value is the full type name plus the text before the first comma of the
			// assembly's full name, i.e. the simple assembly name.
			XElement xe = new XElement(xmlns + "entry",
				new XAttribute("key", alias),
				new XAttribute("value", t.FullName + ", " + t.Assembly.FullName.Substring(0, t.Assembly.FullName.IndexOf(",")))
				);
			// Relies on the dictionary element created by BuildAliasXml; the selection returns
			// null if that structure is absent.
			xmlAlias.XPathSelectElement("/ns:objects/ns:object[@id='DomainAliases']/ns:property[@name='TypeAliases']/ns:dictionary", nsm).Add(xe);
		}

		private static void AddDaoObject(XDocument xmlDao, string dao, string alias, Type idT)
		{
			XNamespace xmlns = "http://www.springframework.net";

			XmlNameTable nt = new NameTable();
			XmlNamespaceManager nsm = new XmlNamespaceManager(nt);
			nsm.AddNamespace("ns", "http://www.springframework.net");

			XAttribute xa = new XAttribute("type", "ProjectBase.Data.NHibernateSupport.GenericDao<" + alias + ">, ProjectBase.Data");
			
			// Compared by string because idT comes from reflection-only loading; a string id gives
			// "GenericDaoWithTypedId<CustomerAlias, String>". The alias stands in for the type
			// because, per the alias file's description, generic specifiers cannot contain commas.
			if (!idT.ToString().Equals(DefaultType.ToString()))
				xa = new XAttribute("type", "ProjectBase.Data.NHibernateSupport.GenericDaoWithTypedId<" + alias + ", " + idT.Name + ">, ProjectBase.Data");
			
			XElement xe = new XElement(xmlns + "object",
				new XAttribute("id", dao),
				new XAttribute("autowire", "byName"),
				xa
				);
			// Appended after the description element.
			xmlDao.Root.Add(xe);
		}

		private static void AddControllerObject(XDocument xmlController, Type t, IDictionary<int, string> cstrArgs)
		{
			XNamespace xmlns = "http://www.springframework.net";

			XmlNameTable nt = new NameTable();
			XmlNamespaceManager nsm = new XmlNamespaceManager(nt);
			nsm.AddNamespace("ns", "http://www.springframework.net");

			XElement xe = new XElement(xmlns + "object",
				new XAttribute("id", t.Name),
				new XAttribute("type", t.FullName + ", " + t.Assembly.FullName.Substring(0, t.Assembly.FullName.IndexOf(",")))
				);
			
			// Indexes are parameter positions, and non-DAO parameters get no entry, so indexes can
			// have gaps.
			foreach (int pos in cstrArgs.Keys)
			{
				xe.Add(new XElement(xmlns + "constructor-arg",
					new XAttribute("index", pos),
					new XAttribute("ref", cstrArgs[pos])
					)
				);
			}

			xmlController.Root.Add(xe);
		}

		private static Assembly CurrentDomain_ReflectionOnlyAssemblyResolve(Object sender, ResolveEventArgs args)
		{
			Assembly reallyExecutingAssembly;
			
			// Try to get the assembly from the folder where the
			// library is executing.
			try
			{
				// Loads by display name through the runtime's usual probing; a failure throws and
				// falls through to the folder lookup.
				reallyExecutingAssembly = Assembly.ReflectionOnlyLoad(args.Name);
				if (reallyExecutingAssembly != null)
					return reallyExecutingAssembly;
			}
			catch
			{
				// Fall back to the folder of the scanned assembly
			}
			
			// The first comma-separated part is the simple name, so "ProjectBase.Core,
			// Culture=neutral" becomes ProjectBase.Core.dll beside the scanned assembly;
			// exceptions from this load are not caught.
			string[] partOfName = args.Name.Split(',');
			
			string fileName = Path.GetDirectoryName(currentAssemblyPath) + "\\" + partOfName[0].Trim() + ".dll";

			return Assembly.ReflectionOnlyLoadFrom(fileName);
		}

		/// <summary>
		/// fullPath is not read, so any existing content in the file is replaced when the caller
		/// saves.
		/// </summary>
		private static XDocument LoadDaoXml(string fullPath)
		{
			return BuildDaoXml(fullPath);
		}

		private static XDocument LoadAliasXml(string fullPath)
		{
			return BuildAliasXml(fullPath);
		}

		private static XDocument LoadControllerXml(string fullPath)
		{
			return BuildControllerXml(fullPath);
		}

		private static XDocument BuildDaoXml(string fullPath)
		{
			XNamespace xmlns = "http://www.springframework.net";
			XElement xeobjects;

			// The explicit xmlns attribute equals the elements' namespace, so the root serializes
			// with it as the default namespace.
			xeobjects = new XElement(xmlns + "objects",
			               new XAttribute("xmlns", "http://www.springframework.net"));
			xeobjects.Add(
				new XElement(xmlns + "description", "!! Warning !!  This is an auto-generated config file; changes you make will be overwritten.\r\n                Data Access Object declarations.  autowire='byName' is included to allow the HibernateTemplate \r\n                property to be automatically bound for every DAO.  To be clear, this autowires the DAO's \r\n                properties; it does not autowire objects which expect these DAOs."));

			return new XDocument(xeobjects);
		}

		private static XDocument BuildAliasXml(string fullPath)
		{
			XNamespace xmlns = "http://www.springframework.net";
			XElement xeobjects;
			xeobjects = new XElement(xmlns + "objects",
			               new XAttribute("xmlns", "http://www.springframework.net"));
			xeobjects.Add(
				new XElement(xmlns + "description", "!! Warning !!  This is an auto-generated config file; changes you make will be overwritten.\r\n                Object definitions for aliases to the domain layer.  This is necessary for passing domain \r\n\t\t\t\tobjects as generic specifiers because generic specifiers cannot contain commas."));

			// This TypeAliasConfigurer object holds the empty dictionary that AddAliasEntry
			// locates by XPath and fills.
			XElement taconf = new XElement(xmlns + "object",
			                               new XAttribute("id", "DomainAliases"),
			                               new XAttribute("type", "Spring.Objects.Factory.Config.TypeAliasConfigurer, Spring.Core"),
			                               new XElement(xmlns + "property",
			                                            new XAttribute("name", "TypeAliases"),
			                                            new XElement(xmlns + "dictionary")));
			xeobjects.Add(taconf);


			return new XDocument(xeobjects);
		}

		private static XDocument BuildControllerXml(string fullPath)
		{
			XNamespace xmlns = "http://www.springframework.net";
			// Holds only the root and description; ConfigureControllers appends the controller
			// objects.
			XElement xeobjects = new XElement(xmlns + "objects", new XAttribute("xmlns", "http://www.springframework.net"));
			xeobjects.Add(
				new XElement(xmlns + "description", "MVC Controller declarations."));

			return new XDocument(xeobjects);
		}



	}
}
