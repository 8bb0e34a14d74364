using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace UpgradeHelper
{
    /// <summary>
    /// Separability information of all versions, deserialized from Separability.xml
    /// </summary>
    public class SeparationItemsList
    {
        #region "Properties"

        /// <summary>
        /// Separability information per version
        /// </summary>
        [XmlElement("VersionInfo")]
        public List<VersionInfo> Versions
        {
            get;
            set;
        } = new List<VersionInfo>();

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the separability information of the given main version (e.g. "12.0"), or null when it is not listed.
        /// </summary>
        /// <param name="version">Main version</param>
        public VersionInfo GetVersionInfo(string version)
        {
            return Versions.FirstOrDefault(v => String.Equals(v.Version, version, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
