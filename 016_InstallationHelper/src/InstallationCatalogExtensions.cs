using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// Updates the installation catalog file (ComponentProvider.InstallationCatalog).
    /// </summary>
    public static class InstallationCatalogExtensions
    {
        /// <summary>
        /// Attribute of a catalog component that marks it as selected for the installation.
        /// </summary>
        internal const string ATTR_SELECTED = "Selected";


        /// <summary>
        /// Marks in the catalog file the components that the installation installs; the others are unmarked.
        /// </summary>
        /// <param name="catalogPath">Path of the catalog file</param>
        /// <param name="installation">Components to install</param>
        public static void UpdateCatalog(this string catalogPath, ComponentSet installation)
        {
            if (!File.Exists(catalogPath))
            {
                return;
            }

            XmlDocument catalog = new XmlDocument();
            catalog.Load(catalogPath);
            foreach (XmlElement component in catalog.DocumentElement.SelectNodes("*/*").OfType<XmlElement>())
            {
                bool selected = installation.Any(c => String.Equals(c.CodeName, component.GetAttribute("CodeName"), StringComparison.OrdinalIgnoreCase));
                component.SetAttribute(ATTR_SELECTED, selected ? "true" : "false");
            }

            catalog.Save(catalogPath);
        }
    }
}
