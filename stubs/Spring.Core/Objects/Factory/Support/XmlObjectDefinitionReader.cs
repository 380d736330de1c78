// Stand-in for Spring.NET's XML object definition reader (Spring.Core): reads <objects> in Spring.NET's config form.
using System.Xml;

namespace Spring.Objects.Factory.Support
{
    /// <summary>
    /// Reads &lt;object id type singleton init-method factory-method factory-object&gt; with
    /// &lt;constructor-arg name value|ref&gt; and &lt;property name value|ref&gt;; a value may also be a
    /// child &lt;list&gt; of &lt;value&gt;s.
    /// </summary>
    internal static class XmlObjectDefinitionReader
    {
        public static void Load(XmlElement objects, DefaultListableObjectFactory factory)
        {
            // Children other than <object> are skipped, so <import> and <alias> elements, which
            // Spring.NET's reader processes, have no effect in this stub.
            foreach (XmlNode node in objects.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null || element.LocalName != "object")
                    continue;
                factory.RegisterObjectDefinition(element.GetAttribute("id"), ParseObject(element));
            }
        }

        private static ObjectDefinition ParseObject(XmlElement element)
        {
            var definition = new ObjectDefinition
            {
                TypeName = Attribute(element, "type"),
                IsSingleton = element.GetAttribute("singleton") != "false",
                InitMethod = Attribute(element, "init-method"),
                FactoryMethod = Attribute(element, "factory-method"),
                FactoryObject = Attribute(element, "factory-object"),
            };
            foreach (XmlNode node in element.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null)
                    continue;
                // Arguments are placed only by name here; Spring.NET also accepts index and type
                // attributes, which this stub ignores.
                if (child.LocalName == "constructor-arg")
                    definition.ConstructorArgs.Add(new ArgumentValue { Name = child.GetAttribute("name"), Value = ParseValue(child) });
                else if (child.LocalName == "property")
                    definition.Properties.Add(new System.Collections.Generic.KeyValuePair<string, object>(child.GetAttribute("name"), ParseValue(child)));
            }
            return definition;
        }

        /// <summary>The value of a constructor-arg or property: its value/ref attribute or its first child element.</summary>
        private static object ParseValue(XmlElement holder)
        {
            if (holder.HasAttribute("value"))
                return holder.GetAttribute("value");
            if (holder.HasAttribute("ref"))
                return new ObjectReference { Name = holder.GetAttribute("ref") };
            foreach (XmlNode node in holder.ChildNodes)
            {
                var child = node as XmlElement;
                if (child != null)
                    return ParseElement(child);
            }
            throw new XmlException("<" + holder.LocalName + "> of '" + holder.GetAttribute("name") + "' has no value");
        }

        private static object ParseElement(XmlElement element)
        {
            switch (element.LocalName)
            {
                case "value":
                    return element.InnerText;
                case "list":
                    var list = new ManagedList();
                    foreach (XmlNode node in element.ChildNodes)
                    {
                        var child = node as XmlElement;
                        if (child != null)
                            list.Add(ParseElement(child));
                    }
                    return list;
                default:
                    // Only <value> and <list> are read as value elements; others that Spring.NET
                    // accepts, such as <ref>, <null/>, <set> and <dictionary>, throw here.
                    throw new XmlException("Unknown value element <" + element.LocalName + ">");
            }
        }

        private static string Attribute(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
        }
    }
}
