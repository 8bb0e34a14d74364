using System.Windows.Forms;

namespace Hotfix
{
    /// <summary>
    /// Provides data for the ListViewExtender.ColumnClick event.
    /// </summary>
    public class ListViewColumnMouseEventArgs : MouseEventArgs
    {
        #region "Properties"

        /// <summary>
        /// Gets the System.Windows.Forms.ListViewItem associated with this event.
        /// </summary>
        public ListViewItem Item { get; private set; }

        /// <summary>
        /// Gets the System.Windows.Forms.ListViewItem.ListViewSubItem associated with this event.
        /// </summary>
        public ListViewItem.ListViewSubItem SubItem { get; private set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Button, click count, position and wheel delta are copied from the original event, so
        /// handlers see the list view's own coordinates. Item and subitem pass through unchanged
        /// and may be null.
        /// </summary>
        public ListViewColumnMouseEventArgs(MouseEventArgs e, ListViewItem item, ListViewItem.ListViewSubItem subItem)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            this.Item = item;
            this.SubItem = subItem;
        }

        #endregion
    }
}
