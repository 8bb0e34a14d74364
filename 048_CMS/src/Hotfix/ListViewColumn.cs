using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hotfix
{
    /// <summary>
    /// Represents a System.Windows.Forms.ListView column.
    /// </summary>
    public abstract class ListViewColumn
    {
        #region "Variables"

        /// <summary>
        /// System.Windows.Forms.ListViewItem extender that owns this column.
        /// </summary>
        private ListViewExtender eExtender;

        #endregion


        #region "Events"

        /// <summary>
        /// Occurs when the column's item is clicked.
        /// </summary>
        public event EventHandler<ListViewColumnMouseEventArgs> Click;

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets or sets the System.Windows.Forms.ListViewItem extender that owns this column.
        /// </summary>
        public virtual ListViewExtender Extender
        {
            // The setter is protected internal, so only derived columns or code in this assembly
            // attach a column. Font and ListView are null until it is attached.
            get
            {
                return this.eExtender;
            }
            protected internal set
            {
                this.eExtender = value;
            }
        }


        /// <summary>
        /// Gets the subitem index of this column.
        /// </summary>
        public int ColumnIndex
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets the System.Drawing.Font with which to draw a System.Windows.Forms.ListViewItem.ListViewSubItem object in this column.
        /// </summary>
        public virtual Font Font
        {
            get
            {
                return (this.Extender == null) ? null : this.Extender.Font;
            }
        }


        /// <summary>
        /// Gets the System.Windows.Forms.ListView that is associated with this column.
        /// </summary>
        public ListView ListView
        {
            get
            {
                return (this.Extender == null) ? null : this.Extender.ListView;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the ListViewColumn class.
        /// </summary>
        /// <param name="columnIndex">Subitem index of this column.</param>
        protected ListViewColumn(int columnIndex)
        {
            // Negative indexes are rejected here. An index beyond the item's subitem count is not
            // checked.
            if (columnIndex < 0)
            {
                // With a null message, ArgumentException uses its default text together with the
                // parameter name.
                throw new ArgumentException(null, "columnIndex");
            }

            this.ColumnIndex = columnIndex;
        }

        #endregion


        #region "Draw Methods"

        /// <summary>
        /// Draws the System.Windows.Forms.ListViewItem.ListViewSubItem associated with this column.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.DrawListViewSubItemEventArgs object containing data that is required to draw the subitem.</param>
        public abstract void Draw(DrawListViewSubItemEventArgs e);


        /// <summary>
        /// Raises the System.Windows.Forms.Control.MouseClick event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.MouseEventArgs that contains the event data.</param>
        /// <param name="item">A System.Windows.Forms.ListViewItem that represents the item that was clicked. The value is null if the user did not click on an item in the list.</param>
        /// <param name="subItem">A ListViewSubItem that represents the item that was clicked. The value is null if the user did not click on a subitem in the list.</param>
        public virtual void MouseClick(MouseEventArgs e, ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            // Without subscribers nothing is raised. Item and subitem are passed on as given, so
            // handlers must allow for null when the click missed them.
            if (this.Click != null)
            {
                this.Click(this, new ListViewColumnMouseEventArgs(e, item, subItem));
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Invalidates the given ListViewSubItem.
        /// </summary>
        /// <param name="item">The owner ListViewItem.</param>
        /// <param name="subItem">The subitem that needs to be invalidated.</param>
        public virtual void Invalidate(ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            if (this.Extender != null)
            {
                // Only the subitem's rectangle is repainted, not the whole list. Nothing happens
                // while the column is not attached to an extender.
                this.Extender.ListView.Invalidate(subItem.Bounds);
            }
        }

        #endregion
    }
}
