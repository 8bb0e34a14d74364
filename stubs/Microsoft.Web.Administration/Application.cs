// Stand-in for Microsoft.Web.Administration (IIS configuration), which is not served: applications are the
// <application> elements of a <site> in the file of ServerManager.
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// An application of a site.
    /// </summary>
    public class Application : ConfigurationElement
    {
        internal Application(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Virtual path, e.g. "/" or "/cms".
        /// </summary>
        public string Path => GetString("path", null);

        /// <summary>
        /// Name of the application pool; the site's default pool when not set.
        /// </summary>
        public string ApplicationPoolName
        {
            get
            {
                return GetString("applicationPool", ((XmlElement)Element.ParentNode).SelectSingleNode("applicationDefaults/@applicationPool")?.Value ?? "DefaultAppPool");
            }
            set
            {
                SetAttributeValue("applicationPool", value);
            }
        }

        /// <summary>
        /// Virtual directories of the application.
        /// </summary>
        public VirtualDirectoryCollection VirtualDirectories => new VirtualDirectoryCollection(Element);
    }


    /// <summary>
    /// The applications of a site.
    /// </summary>
    public class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(XmlElement element)
            : base(element, "application", e => new Application(e))
        {
        }

        /// <summary>
        /// Application of the virtual path, or null.
        /// </summary>
        public Application this[string path] => Find("path", path);

        /// <summary>
        /// Adds an application with its root virtual directory.
        /// </summary>
        /// <param name="path">Virtual path</param>
        /// <param name="physicalPath">Physical path</param>
        public Application Add(string path, string physicalPath)
        {
            Application application = AddItem("path", path);
            application.VirtualDirectories.AddItem("path", "/", "physicalPath", physicalPath);
            return application;
        }
    }


    /// <summary>
    /// A virtual directory of an application.
    /// </summary>
    public class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Virtual path within the application.
        /// </summary>
        public string Path => GetString("path", null);

        /// <summary>
        /// Physical path.
        /// </summary>
        public string PhysicalPath => GetString("physicalPath", null);
    }


    /// <summary>
    /// The virtual directories of an application.
    /// </summary>
    public class VirtualDirectoryCollection : ConfigurationElementCollectionBase<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(XmlElement element)
            : base(element, "virtualDirectory", e => new VirtualDirectory(e))
        {
        }
    }
}
