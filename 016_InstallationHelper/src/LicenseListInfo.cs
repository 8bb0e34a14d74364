using System.Collections.Generic;
using System.Xml;
using System.Linq;
using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Contains data about one object for setup import.
    /// </summary>
    public class LicenseListInfo : AbstractSetupListInfo
    {
        #region "Abstract properties"

        /// <summary>
        /// License list.
        /// </summary>
        public List<string> Licences
        {
            get
            {
                List<string> list = new List<string>();

                foreach (LicenseSetupItem li in List.OfType<LicenseSetupItem>())
                {
                    string license = li.License;
                    license = license?.Trim();

                    list.Add(li.LicenseDomain + "\t" + license);
                }

                return list;
            }
        }


        /// <summary>
        /// Gets installable modules from InstallableElements property.
        /// </summary>
        public override ComponentSet InstallableModules
        {
            get
            {
                return null;
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Creates new instance of license list info.
        /// </summary>
        /// <param name="profile">Current setup profile.</param>
        public LicenseListInfo(InstallationProfile profile)
            : base("Licenses", "License", profile)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the list from the XML.
        /// </summary>
        public override void LoadList(XmlNode node)
        {
            base.LoadList(node);

            if (node != null)
            {
                foreach (XmlNode item in node.ChildNodes)
                {
                    if (item is XmlElement)
                    {
                        LicenseSetupItem modInfo = new LicenseSetupItem();
                        modInfo.LoadAttributes(item);
                        List.Add(modInfo);
                    }
                }
            }
        }

        
        /// <summary>
        /// Checks list contents if all setup items are valid.
        /// </summary>
        /// <returns>Error message or an empty string if everything is OK.</returns>
        public override string ValidateList()
        {
            return null;
        }


        /// <summary>
        /// Loads the setup attributes from the XML node.
        /// </summary>
        /// <param name="node">XML node containing the setup information.</param>
        public override void LoadAttributes(XmlNode node)
        {
            LoadList(node);
        }

        #endregion
    }
}
