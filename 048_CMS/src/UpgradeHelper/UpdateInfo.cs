using System.Xml.Serialization;

namespace UpgradeHelper
{
    /// <summary>
    /// File updated during upgrade with its replacements
    /// </summary>
    /// <typeparam name="TKey">Type of the file name</typeparam>
    /// <typeparam name="TList">Type of the list of replacements</typeparam>
    public class UpdateInfo<TKey, TList>
    {
        #region "Properties"

        /// <summary>
        /// File name relative to the web project
        /// </summary>
        public TKey Filename
        {
            get;
            set;
        }


        /// <summary>
        /// Replacements applied in order
        /// </summary>
        [XmlArrayItem("ReplaceItem")]
        public TList ReplaceItems
        {
            get;
            set;
        }

        #endregion
    }
}
