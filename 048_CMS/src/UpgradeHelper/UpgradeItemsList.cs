using System.Collections.Generic;
using System.Xml.Serialization;

namespace UpgradeHelper
{
    /// <summary>
    /// Upgrade information of the package, deserialized from upgrade.xml
    /// </summary>
    public class UpgradeItemsList
    {
        #region "Properties"

        /// <summary>
        /// Files and folders (relative to the solution) removed by the upgrade
        /// </summary>
        [XmlArrayItem("Item")]
        public List<string> SourceItemsToRemove
        {
            get;
            set;
        }


        /// <summary>
        /// Files updated by the upgrade
        /// </summary>
        [XmlArrayItem("UpdateInfo")]
        public List<UpdateInfo<string, List<ReplaceItem<string, string>>>> UpdateItems
        {
            get;
            set;
        }

        #endregion
    }
}
