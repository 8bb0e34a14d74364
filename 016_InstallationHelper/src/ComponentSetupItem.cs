using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// A component listed in a section of the installation profile.
    /// </summary>
    public class ComponentSetupItem : AbstractSetupInfo
    {
        private const string ATTR_CODENAME = "CodeName";

        /// <summary>
        /// Code name of the component.
        /// </summary>
        public string CodeName
        {
            get
            {
                return GetAttrValue<string>(ATTR_CODENAME, true);
            }
            set
            {
                SetAttrValue(ATTR_CODENAME, value);
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="itemName">Name of the item's XML element</param>
        public ComponentSetupItem(string itemName)
            : base(itemName, string.Empty, null)
        {
        }


        /// <summary>
        /// Loads the code name from the XML node.
        /// </summary>
        /// <param name="node">XML node of the item</param>
        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_CODENAME, string.Empty, node);
        }
    }
}
