using System;

using UpgradeHelper;

namespace Hotfix
{
    /// <summary>
    /// Version item
    /// </summary>
    internal class VersionItem
    {
        #region "Variables"

        /// <summary>
        /// Version name
        /// </summary>
        private string mName;

        /// <summary>
        /// Hotfix item
        /// </summary>
        private HotFixItemsEnum mItem = HotFixItemsEnum.None;

        #endregion


        #region "Properties"

        /// <summary>
        /// Hotfix item.
        /// </summary>
        public HotFixItemsEnum Item
        {
            get
            {
                return mItem;
            }
        }


        /// <summary>
        /// Version name.
        /// </summary>
        public string Name
        {
            get
            {
                return mName;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="name">Version name</param>
        /// <param name="item">Hotfix item</param>
        public VersionItem(string name, HotFixItemsEnum item)
        {
            // Both fields are set only here, and the properties have no setters, so an item never
            // changes after it is built.
            this.mName = name;
            this.mItem = item;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Override returns item name.
        /// </summary>
        public override string ToString()
        {
            // List and combo box controls show an object through ToString, so such a control lists
            // this item by its version name.
            return this.Name;
        }

        #endregion
    }
}
