using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace UpgradeHelper
{
    /// <summary>
    /// Separable items of one version
    /// </summary>
    public class VersionInfo
    {
        #region "Properties"

        /// <summary>
        /// Main version (e.g. "12.0")
        /// </summary>
        [XmlAttribute]
        public string Version
        {
            get;
            set;
        }


        /// <summary>
        /// Main version an upgrade of this version leads to
        /// </summary>
        [XmlAttribute]
        public string NextVersion
        {
            get;
            set;
        }


        /// <summary>
        /// Separable items
        /// </summary>
        [XmlElement("SeparationItem")]
        public List<SeparationItem> SeparationItems
        {
            get;
            set;
        } = new List<SeparationItem>();

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the separable item of the given name, or null when it is not listed.
        /// </summary>
        /// <param name="name">Item name</param>
        public SeparationItem GetSeparationInfo(string name)
        {
            return SeparationItems.FirstOrDefault(i => String.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
