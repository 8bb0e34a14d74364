using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// Builds the list of prerequisites from the packages definition file: an XML file whose root holds one
    /// Package element per prerequisite with the attributes DisplayName, URL, Checksum, FileSize and
    /// SilentInstallArguments.
    /// </summary>
    public class PrerequisiteListBuilder
    {
        #region "Constants"

        /// <summary>
        /// Name of the default packages definition file, beside the application.
        /// </summary>
        public const string DEFAULT_DEFINITION_FILE = "Prerequisites.xml";

        #endregion


        #region "Properties"

        /// <summary>
        /// Profile of the installation.
        /// </summary>
        public InstallationProfile Profile { get; private set; }


        /// <summary>
        /// Path of the packages definition file.
        /// </summary>
        public string PackagesDefinitionPath { get; private set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="profile">Profile of the installation</param>
        /// <param name="packagesDefinitionPath">Path of the packages definition file, or null for the default</param>
        public PrerequisiteListBuilder(InstallationProfile profile, string packagesDefinitionPath)
        {
            Profile = profile;
            PackagesDefinitionPath = String.IsNullOrEmpty(packagesDefinitionPath) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_DEFINITION_FILE) : packagesDefinitionPath;
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the prerequisites of the definition file; none when the file is missing.
        /// </summary>
        public ReadOnlyCollection<PrerequisiteItem> BuildPrerequisitesList()
        {
            if (!File.Exists(PackagesDefinitionPath))
            {
                return new ReadOnlyCollection<PrerequisiteItem>(new PrerequisiteItem[0]);
            }

            XmlDocument document = new XmlDocument();
            document.Load(PackagesDefinitionPath);

            return document.DocumentElement.SelectNodes("Package").OfType<XmlElement>().Select(package => new PrerequisiteItem
            {
                DisplayName = package.GetAttribute("DisplayName"),
                URL = package.GetAttribute("URL"),
                Checksum = package.GetAttribute("Checksum"),
                FileSize = String.IsNullOrEmpty(package.GetAttribute("FileSize")) ? 0 : Int64.Parse(package.GetAttribute("FileSize"), CultureInfo.InvariantCulture),
                SilentInstallArguments = package.GetAttribute("SilentInstallArguments"),
            }).ToList().AsReadOnly();
        }

        #endregion
    }
}
