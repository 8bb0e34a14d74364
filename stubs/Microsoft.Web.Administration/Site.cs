// Stand-in for Microsoft.Web.Administration (IIS configuration), which is not served: sites are the
// <site> elements of system.applicationHost/sites in the file of ServerManager.
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// A web site.
    /// </summary>
    public class Site : ConfigurationElement
    {
        internal Site(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Name of the site.
        /// </summary>
        public string Name => GetString("name", null);

        /// <summary>
        /// Id of the site.
        /// </summary>
        public long Id => long.Parse(GetString("id", "0"));

        /// <summary>
        /// Applications of the site.
        /// </summary>
        public ApplicationCollection Applications => new ApplicationCollection(Element);

        /// <summary>
        /// Bindings of the site.
        /// </summary>
        public BindingCollection Bindings => new BindingCollection(GetOrCreateChild("bindings"));
    }


    /// <summary>
    /// The sites of the server.
    /// </summary>
    public class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(XmlElement element)
            : base(element, "site", e => new Site(e))
        {
        }

        /// <summary>
        /// Site of the name, or null.
        /// </summary>
        public Site this[string name] => Find("name", name);
    }


    /// <summary>
    /// A binding of a site.
    /// </summary>
    public class Binding : ConfigurationElement
    {
        internal Binding(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Protocol, e.g. "http".
        /// </summary>
        public string Protocol => GetString("protocol", "http");

        /// <summary>
        /// Binding information "ip:port:host".
        /// </summary>
        public string BindingInformation => GetString("bindingInformation", null);
    }


    /// <summary>
    /// The bindings of a site.
    /// </summary>
    public class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(XmlElement element)
            : base(element, "binding", e => new Binding(e))
        {
        }
    }
}
