using System.Collections.Generic;
using System.Xml.Serialization;

namespace UpgradeHelper
{
    /// <summary>
    /// Separable part of a web project (e.g. a module) with its files and folders
    /// </summary>
    public class SeparationItem
    {
        #region "Properties"

        /// <summary>
        /// Item name
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// File or folder (relative to the solution) whose absence shows that the item was separated
        /// </summary>
        [XmlAttribute]
        public string Check
        {
            get;
            set;
        }


        /// <summary>
        /// Files of the item
        /// </summary>
        [XmlElement("File")]
        public List<SeparationPath> Files
        {
            get;
            set;
        } = new List<SeparationPath>();


        /// <summary>
        /// Folders of the item
        /// </summary>
        [XmlElement("Folder")]
        public List<SeparationPath> Folders
        {
            get;
            set;
        } = new List<SeparationPath>();

        #endregion
    }
}
