using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// A section of the installation profile holding a list of items (child elements).
    /// </summary>
    public abstract class AbstractSetupListInfo : AbstractSetupInfo
    {
        #region "Properties"

        /// <summary>
        /// Items of the section.
        /// </summary>
        public List<AbstractSetupInfo> List { get; } = new List<AbstractSetupInfo>();


        /// <summary>
        /// Components that may be listed in the section, or null when any may.
        /// </summary>
        public abstract ComponentSet InstallableModules { get; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nodeName">Name of the section's XML element</param>
        /// <param name="itemName">Name of the XML elements of the items</param>
        /// <param name="profile">Profile the section belongs to</param>
        protected AbstractSetupListInfo(string nodeName, string itemName, InstallationProfile profile)
            : base(nodeName, itemName, profile)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the items from the section's XML node. Clears the list here.
        /// </summary>
        /// <param name="node">XML node of the section, or null</param>
        public virtual void LoadList(XmlNode node)
        {
            List.Clear();
        }


        /// <summary>
        /// Loads the section from the XML node.
        /// </summary>
        /// <param name="node">XML node of the section, or null</param>
        public override void LoadAttributes(XmlNode node)
        {
            LoadList(node);
        }


        /// <summary>
        /// Checks the attributes of the items.
        /// </summary>
        /// <returns>Error message, or null if everything is OK</returns>
        public virtual string ValidateList()
        {
            string message = String.Join(AbstractResHelper.LINE_BREAK, List.Select(item => item.ValidateAttributesMessage()).Where(m => !String.IsNullOrEmpty(m)));
            return (message.Length > 0) ? message : null;
        }


        /// <summary>
        /// Writes the section with its items as a child element of the parent.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public override XmlElement Serialize(XmlElement parent)
        {
            XmlElement element = base.Serialize(parent);
            foreach (AbstractSetupInfo item in List)
            {
                item.Serialize(element);
            }

            return element;
        }

        #endregion
    }
}
