using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// Provides the components available for installation, read from the installation catalog: an XML file
    /// whose root holds the elements Dictionaries, Modules, UICultures and WebTemplates, each listing its
    /// components as child elements with CodeName and DisplayName attributes.
    /// </summary>
    public class ComponentProvider
    {
        #region "Properties"

        /// <summary>
        /// Path of the installation catalog; InstallationCatalog.xml beside the application by default.
        /// </summary>
        public string InstallationCatalog { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallationCatalog.xml");

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the available dictionaries.
        /// </summary>
        public ComponentSet GetAvailableDictionaries()
        {
            return GetComponents<DictionaryComponent>("Dictionaries");
        }


        /// <summary>
        /// Returns the available modules.
        /// </summary>
        public ComponentSet GetAvailableModules()
        {
            return GetComponents<ModuleComponent>("Modules");
        }


        /// <summary>
        /// Returns the available UI cultures.
        /// </summary>
        public ComponentSet GetAvailableUICultures()
        {
            return GetComponents<UICultureComponent>("UICultures");
        }


        /// <summary>
        /// Returns the available web templates.
        /// </summary>
        public ComponentSet GetAvailableTemplates()
        {
            return GetComponents<TemplateComponent>("WebTemplates");
        }



        /// <summary>
        /// Checks that every component selected in the catalog has the components it depends on (the Dependencies attribute, separated by ';') selected too.
        /// </summary>
        /// <returns>Error message, or an empty string if everything is OK</returns>
        public string ValidateDependencies()
        {
            if (!File.Exists(InstallationCatalog))
            {
                return String.Empty;
            }

            XmlDocument catalog = new XmlDocument();
            catalog.Load(InstallationCatalog);
            var components = catalog.DocumentElement.SelectNodes("*/*").OfType<XmlElement>().ToList();
            var selected = components.Where(c => c.GetAttribute(InstallationCatalogExtensions.ATTR_SELECTED) == "true").Select(c => c.GetAttribute("CodeName")).ToList();

            var errors = components.Where(c => selected.Contains(c.GetAttribute("CodeName")))
                .Select(c => new { Name = c.GetAttribute("CodeName"), Missing = c.GetAttribute("Dependencies").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Except(selected, StringComparer.OrdinalIgnoreCase).ToList() })
                .Where(c => c.Missing.Count > 0)
                .Select(c => ResHelper.GetString("setup.dependencymissing", c.Name, String.Join(", ", c.Missing)));

            return String.Join(WinAppFoundation.AbstractResHelper.LINE_BREAK, errors);
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Returns the components of the catalog's element; an empty set when the catalog is missing.
        /// </summary>
        private ComponentSet GetComponents<T>(string elementName) where T : AbstractComponent, new()
        {
            ComponentSet set = new ComponentSet();
            if (File.Exists(InstallationCatalog))
            {
                XmlDocument catalog = new XmlDocument();
                catalog.Load(InstallationCatalog);
                foreach (XmlElement element in catalog.DocumentElement.SelectNodes(elementName + "/*").OfType<XmlElement>())
                {
                    set.Add(new T { CodeName = element.GetAttribute("CodeName"), DisplayName = element.GetAttribute("DisplayName") });
                }
            }

            return set;
        }

        #endregion
    }
}
