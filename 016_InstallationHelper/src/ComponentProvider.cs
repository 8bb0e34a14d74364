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
