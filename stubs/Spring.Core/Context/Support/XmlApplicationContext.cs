// Stand-in for Spring.NET's XmlApplicationContext (Spring.Core): a context whose objects come from XML.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using Spring.Objects.Factory.Support;

namespace Spring.Context.Support
{
    public class XmlApplicationContext : IApplicationContext
    {
        private readonly DefaultListableObjectFactory objectFactory = new DefaultListableObjectFactory();

        /// <summary>
        /// Reads the &lt;objects&gt; of each location and then makes the singletons that are not lazy.
        /// A location is "config://section/path" (a configuration section read by DefaultSectionHandler)
        /// or a file path, relative paths taken from the program's folder (AppDomain base directory).
        /// </summary>
        public XmlApplicationContext(params string[] configurationLocations)
        {
            foreach (var location in configurationLocations)
                XmlObjectDefinitionReader.Load(Load(location), objectFactory);
            objectFactory.PreInstantiateSingletons();
        }

        private static XmlElement Load(string location)
        {
            const string config = "config://";
            if (location.StartsWith(config, StringComparison.OrdinalIgnoreCase))
            {
                var section = ConfigurationManager.GetSection(location.Substring(config.Length)) as XmlElement;
                if (section == null)
                    throw new ConfigurationErrorsException("No configuration section '" + location.Substring(config.Length) + "'");
                return section;
            }
            var document = new XmlDocument();
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, location));
            return document.DocumentElement;
        }

        public object GetObject(string name)
        {
            return objectFactory.GetObject(name);
        }

        public object this[string name]
        {
            get { return objectFactory.GetObject(name); }
        }

        public IDictionary<string, object> GetObjectsOfType(Type type)
        {
            return objectFactory.GetObjectsOfType(type);
        }
    }
}
