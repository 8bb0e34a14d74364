using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Settings of an installation, stored as an XML file with one element per section.
    /// </summary>
    public class InstallationProfile
    {
        #region "Constants"

        /// <summary>
        /// Name of the root element of the profile file.
        /// </summary>
        public const string ROOT_NODE_NAME = "InstallationProfile";

        #endregion


        #region "Sections"

        /// <summary>
        /// General settings.
        /// </summary>
        public SetupInfo SetupInfo { get; private set; }


        /// <summary>
        /// IIS settings.
        /// </summary>
        public IISInfo IISInfo { get; private set; }


        /// <summary>
        /// Notification e-mail settings.
        /// </summary>
        public NotificationInfo NotificationInfo { get; private set; }


        /// <summary>
        /// Licenses to import.
        /// </summary>
        public LicenseListInfo LicensesInfo { get; private set; }


        /// <summary>
        /// Modules to install.
        /// </summary>
        public ModuleListInfo ModulesInfo { get; private set; }


        /// <summary>
        /// Dictionaries to install.
        /// </summary>
        public DictionaryListInfo DictionariesInfo { get; private set; }


        /// <summary>
        /// UI cultures to install.
        /// </summary>
        public UICultureListInfo UICulturesInfo { get; private set; }


        /// <summary>
        /// Web templates to install.
        /// </summary>
        public WebTemplateListInfo WebTemplatesInfo { get; private set; }


        /// <summary>
        /// Provides the components available for installation.
        /// </summary>
        public ComponentProvider ComponentProvider { get; } = new ComponentProvider();


        /// <summary>
        /// All sections, in the order of the profile file.
        /// </summary>
        private IEnumerable<AbstractSetupInfo> Sections
        {
            get
            {
                return new AbstractSetupInfo[] { SetupInfo, IISInfo, NotificationInfo, LicensesInfo, ModulesInfo, DictionariesInfo, UICulturesInfo, WebTemplatesInfo };
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates a profile with the default settings.
        /// </summary>
        public InstallationProfile()
        {
            SetupInfo = new SetupInfo(this);
            IISInfo = new IISInfo(this);
            NotificationInfo = new NotificationInfo(this);
            LicensesInfo = new LicenseListInfo(this);
            ModulesInfo = new ModuleListInfo(this);
            DictionariesInfo = new DictionaryListInfo(this);
            UICulturesInfo = new UICultureListInfo(this);
            WebTemplatesInfo = new WebTemplateListInfo(this);

            foreach (AbstractSetupInfo section in Sections)
            {
                section.LoadAttributes(null);
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the sections from the profile file; a section missing in the file gets its defaults.
        /// </summary>
        /// <param name="path">Path of the profile file</param>
        public void Deserialize(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);

            foreach (AbstractSetupInfo section in Sections)
            {
                section.LoadAttributes(document.DocumentElement.SelectSingleNode(section.NodeName));
            }
        }


        /// <summary>
        /// Writes the sections to the profile file.
        /// </summary>
        /// <param name="path">Path of the profile file</param>
        public void Serialize(string path)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(ROOT_NODE_NAME);
            document.AppendChild(root);

            foreach (AbstractSetupInfo section in Sections)
            {
                section.Serialize(root);
            }

            document.Save(path);
        }


        /// <summary>
        /// Checks the attributes of the sections.
        /// </summary>
        /// <returns>Error message, or an empty string if everything is OK</returns>
        public string ValidateSettings()
        {
            return String.Join(AbstractResHelper.LINE_BREAK, Sections.Where(s => !(s is AbstractSetupListInfo)).Select(s => s.ValidateAttributesMessage()).Where(m => !String.IsNullOrEmpty(m)));
        }


        /// <summary>
        /// Checks the list sections.
        /// </summary>
        /// <returns>Error message, or an empty string if everything is OK</returns>
        public string ValidateLists()
        {
            return String.Join(AbstractResHelper.LINE_BREAK, Sections.OfType<AbstractSetupListInfo>().Select(s => s.ValidateList()).Where(m => !String.IsNullOrEmpty(m)));
        }

        #endregion
    }
}
