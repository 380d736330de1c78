// Stand-in for Spring.NET's ContextRegistry and its configuration section handlers (Spring.Core).
using System.Configuration;
using System.Linq;
using System.Xml;

namespace Spring.Context.Support
{
    /// <summary>The context that the program's App.config (or Web.config) declares in its spring/context section.</summary>
    public static class ContextRegistry
    {
        public static IApplicationContext GetContext()
        {
            // The configuration system keeps the section's object, so there is one context per program.
            var context = ConfigurationManager.GetSection("spring/context") as IApplicationContext;
            if (context == null)
                throw new ConfigurationErrorsException("No 'spring/context' configuration section declares a context");
            return context;
        }
    }

    /// <summary>
    /// Handler of &lt;context&gt;&lt;resource uri="..."/&gt;...&lt;/context&gt;: makes an XmlApplicationContext from the
    /// resources.
    /// </summary>
    public class ContextHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return new XmlApplicationContext(section.ChildNodes.OfType<XmlElement>()
                .Where(e => e.LocalName == "resource")
                .Select(e => e.GetAttribute("uri"))
                .ToArray());
        }
    }

    /// <summary>Handler of an &lt;objects&gt; section: gives the section's XML for "config://" resources.</summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }
}
