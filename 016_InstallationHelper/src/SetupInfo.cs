using System.IO;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// General settings of the installation.
    /// </summary>
    public class SetupInfo : AbstractSetupInfo
    {
        #region "Attribute constants"

        private const string ATTR_INSTALLATIONTEMPPATH = "InstallationTempPath";
        private const string ATTR_REGISTERTOIIS = "RegisterToIIS";

        #endregion


        #region "Properties"

        /// <summary>
        /// Folder for the temporary files of the installation.
        /// </summary>
        public string InstallationTempPath
        {
            get
            {
                return GetAttrValue<string>(ATTR_INSTALLATIONTEMPPATH, true);
            }
            set
            {
                SetAttrValue(ATTR_INSTALLATIONTEMPPATH, value);
            }
        }


        /// <summary>
        /// Whether the web project is registered to IIS.
        /// </summary>
        public bool RegisterToIIS
        {
            get
            {
                return GetAttrValue<bool>(ATTR_REGISTERTOIIS, false);
            }
            set
            {
                SetAttrValue(ATTR_REGISTERTOIIS, value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates the general settings.
        /// </summary>
        /// <param name="profile">Current <see cref="InstallationProfile"/>.</param>
        public SetupInfo(InstallationProfile profile)
            : base("Setup", string.Empty, profile)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Loads the setup attributes from the XML node.
        /// </summary>
        /// <param name="node">XML node containing the setup information.</param>
        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_INSTALLATIONTEMPPATH, Path.Combine(Path.GetTempPath(), "CMSInstallation"), node);
            InitializeAttribute(ATTR_REGISTERTOIIS, true, node);
        }

        #endregion
    }
}
