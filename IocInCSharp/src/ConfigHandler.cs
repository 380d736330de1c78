using System.Configuration;
using System.Xml;

namespace IocInCSharp
{
    /// <summary>
    /// handle config file content
    /// </summary>
    public class ConfigHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Builds the section once; each child element of the section becomes one ObjectInfo, kept
        /// in document order.
        /// </summary>
        public object Create(object parent, object configContext,XmlNode section)
        {
            // root element 
            ConfigInfo config = new ConfigInfo();

            foreach (XmlNode childNode in section.ChildNodes)
            {
                if (childNode.NodeType != XmlNodeType.Element) continue;
                // object
                ObjectInfo objectInfo = new ObjectInfo();

                // A missing attribute gives null, so Value throws and the whole section fails to
                // load.
                objectInfo.name         = childNode.Attributes["name"].Value;
                objectInfo.assemblyName = childNode.Attributes["assembly"].Value;
                objectInfo.typeName     = childNode.Attributes["typeName"].Value;

                // Every child element of an object element is read as a property; comments are skipped.
                foreach(XmlNode propChildNode in childNode)
                {
                    if (propChildNode.NodeType != XmlNodeType.Element) continue;
                    // property
                    PropertyInfo propInfo = new PropertyInfo();

                    propInfo.propertyName = propChildNode.Attributes["name"].Value;
                    propInfo.assemblyName = propChildNode.Attributes["assembly"].Value;
                    propInfo.typeName     = propChildNode.Attributes["typeName"].Value;

                    objectInfo.properties.Add(propInfo);
                }

                // Duplicate names are all kept; lookup later returns only the first.
                config.Objects.Add(objectInfo);
            }
            return config;
        }
    }
}
