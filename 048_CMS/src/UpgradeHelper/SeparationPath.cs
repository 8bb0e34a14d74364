using System.Xml.Serialization;

namespace UpgradeHelper
{
    /// <summary>
    /// File or folder of a separable item
    /// </summary>
    public class SeparationPath
    {
        #region "Properties"

        /// <summary>
        /// Path relative to the solution
        /// </summary>
        [XmlAttribute]
        public string Path
        {
            get;
            set;
        }

        #endregion
    }
}
