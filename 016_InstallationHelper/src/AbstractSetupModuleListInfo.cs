using System;
using System.Linq;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// A section of the installation profile listing components by their code names.
    /// </summary>
    public abstract class AbstractSetupModuleListInfo : AbstractSetupListInfo
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nodeName">Name of the section's XML element</param>
        /// <param name="itemName">Name of the XML elements of the components</param>
        /// <param name="profile">Profile the section belongs to</param>
        protected AbstractSetupModuleListInfo(string nodeName, string itemName, InstallationProfile profile)
            : base(nodeName, itemName, profile)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the components listed in the section's XML node.
        /// </summary>
        /// <param name="node">XML node of the section, or null</param>
        public override void LoadList(XmlNode node)
        {
            base.LoadList(node);

            if (node != null)
            {
                foreach (XmlElement element in node.ChildNodes.OfType<XmlElement>().Where(e => e.Name == ItemName))
                {
                    ComponentSetupItem item = new ComponentSetupItem(ItemName);
                    item.LoadAttributes(element);
                    List.Add(item);
                }
            }
        }


        /// <summary>
        /// Checks the items and that each listed component is installable.
        /// </summary>
        /// <returns>Error message, or null if everything is OK</returns>
        public override string ValidateList()
        {
            string message = base.ValidateList();
            ComponentSet installable = InstallableModules;
            if ((message == null) && (installable != null))
            {
                string[] unknown = List.OfType<ComponentSetupItem>().Select(item => item.CodeName).Where(codeName => !installable.Any(c => String.Equals(c.CodeName, codeName, StringComparison.OrdinalIgnoreCase))).ToArray();
                if (unknown.Length > 0)
                {
                    message = ResHelper.GetString("setup.componentnotavailable", ItemName, String.Join(", ", unknown));
                }
            }

            return message;
        }


        /// <summary>
        /// Returns the listed components.
        /// </summary>
        public abstract ComponentSet CreateList();

        #endregion


        #region "Protected methods"

        /// <summary>
        /// Returns the listed components as components of the type.
        /// </summary>
        protected ComponentSet CreateList<T>() where T : AbstractComponent, new()
        {
            return new ComponentSet(List.OfType<ComponentSetupItem>().Select(item => new T { CodeName = item.CodeName }));
        }

        #endregion
    }
}
