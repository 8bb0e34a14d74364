using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// A license key listed in the installation profile, with the domain it is for.
    /// </summary>
    public class LicenseSetupItem : AbstractSetupInfo
    {
        private const string ATTR_LICENSE = "License";
        private const string ATTR_LICENSEDOMAIN = "LicenseDomain";

        /// <summary>
        /// License key.
        /// </summary>
        public string License
        {
            get
            {
                return GetAttrValue<string>(ATTR_LICENSE, true);
            }
            set
            {
                SetAttrValue(ATTR_LICENSE, value);
            }
        }


        /// <summary>
        /// Domain the license is for.
        /// </summary>
        public string LicenseDomain
        {
            get
            {
                return GetAttrValue<string>(ATTR_LICENSEDOMAIN, true);
            }
            set
            {
                SetAttrValue(ATTR_LICENSEDOMAIN, value);
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenseSetupItem()
            : base("License", string.Empty, null)
        {
        }


        /// <summary>
        /// Loads the license from the XML node.
        /// </summary>
        /// <param name="node">XML node of the item</param>
        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_LICENSEDOMAIN, string.Empty, node);
            InitializeAttribute(ATTR_LICENSE, string.Empty, node);
        }
    }
}
