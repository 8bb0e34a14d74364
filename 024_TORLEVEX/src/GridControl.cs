using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Grid control
    /// </summary>
    public class GridControl : AbstractUserControl
    {
        #region "Variables"

        private IContainer components;
        private DataGridView gridView;

        #endregion


        #region "Properties"

        /// <summary>
        /// Grid view
        /// </summary>
        public DataGridView GridView
        {
            get
            {
                return gridView;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Grid control constructor
        /// </summary>
        public GridControl()
        {
            InitializeComponent();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Refreshes grid control - gets data table and binds it to grid view
        /// </summary>
        public void RefreshGrid()
        {
            // Rebinds to a freshly built table; the overload below keeps the user's widths, sort
            // and selection.
            RefreshGrid(ControlsHelper.GetTable());
        }


        /// <summary>
        /// Refreshes grid control - updates given grid view data-source
        /// </summary>
        /// <param name="dt">Data table</param>
        public void RefreshGrid(DataTable dt)
        {
            // Any exception is logged and not rethrown. The grid then stays in whatever state the
            // failing step left it in.
            try
            {
                // Save current column width
                List<int> listWidth = new List<int>();
                // Only visible column widths are saved, in collection order. They are later
                // matched by position among visible columns, not by name. For example, with a
                // hidden ID column, saved widths [200, 80, 90] go to the first, second and third
                // visible columns after the rebind.
                for (int i = 0; i < gridView.Columns.Count; i++)
                {
                    if (gridView.Columns[i].Visible)
                    {
                        listWidth.Add(gridView.Columns[i].Width);
                    }
                }

                // Save sorting column name with order and selected row index
                string sortColName = null;
                SortOrder sortOrder = SortOrder.None;
                // The sort column is remembered by name because the columns are recreated below,
                // and the old column object would no longer belong to the grid.
                if (gridView.SortedColumn != null)
                {
                    sortColName = gridView.SortedColumn.Name;
                    sortOrder = gridView.SortOrder;
                }
                // Defaults to 0, so the first row is selected when nothing was selected before.
                int selectedRowIndex = 0;
                if (gridView.SelectedRows.Count == 1)
                {
                    DataGridViewRow row = gridView.SelectedRows[0];
                    if (row != null)
                    {
                        selectedRowIndex = row.Index;
                    }
                }

                // The old columns are dropped so the new data source generates its own. The first
                // column of dt is then hidden as the key, so dt must have at least one column.
                if (gridView.Columns.Count > 0)
                {
                    gridView.Columns.Clear();
                }

                // Set the DataSource with data table
                gridView.DataSource = dt;

                // ID - primary key, users do not need to see it
                gridView.Columns[0].Visible = false;

                // Restore sorting
                if (sortColName != null)
                {
                    // Any order other than Descending is restored as ascending.
                    ListSortDirection direction = ListSortDirection.Ascending;
                    if (sortOrder == SortOrder.Descending)
                    {
                        direction = ListSortDirection.Descending;
                    }

                    // Sorting relies on the new table having a column with the same name as
                    // before.
                    gridView.Sort(gridView.Columns[sortColName], direction);
                }

                // Restore columns width, localize column headers 
                int i2 = 0;
                // i2 counts visible columns only. Extra visible columns keep their generated
                // width, and surplus saved widths are ignored. Headers are localized for every
                // column, visible or not.
                foreach (DataGridViewColumn column in gridView.Columns)
                {
                    // It can happen that grid will have more columns
                    if (column.Visible && (i2 < listWidth.Count))
                    {
                        column.Width = listWidth[i2++];
                    }

                    LocalizeColumnsHeader(column);
                }

                // Restore selected row
                if (selectedRowIndex >= 0 && selectedRowIndex < gridView.Rows.Count)
                {
                    // The index is a row position taken after the restored sort, not a key.
                    gridView.Rows[selectedRowIndex].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Log.LogException(ex);
            }
        }


        /// <summary>
        /// Sorts grid by DisplayName - service default display-name
        /// </summary>
        public void SortByDisplayName()
        {
            // Does nothing when no DisplayName column is bound yet, for example before the first
            // refresh.
            if (gridView.Columns.Count > 0)
            {
                foreach (DataGridViewColumn item in gridView.Columns)
                {
                    if (item.Name.Equals("DisplayName", StringComparison.Ordinal))
                    {
                        gridView.Sort(gridView.Columns["DisplayName"], ListSortDirection.Ascending);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Gets selected row as GridRow model
        /// </summary>
        /// <returns>GridRow or null</returns>
        public GridRow GetSelectedRow()
        {
            // MultiSelect is off, so at most one row is selected; returns null when none is.
            if (gridView.SelectedRows.Count == 1)
            {
                return new GridRow(gridView.SelectedRows[0]);
            }

            return null;
        }


        /// <summary>
        /// Selects row on given index
        /// </summary>
        /// <param name="index">Index of requested row</param>
        public void SelectRow(int index)
        {
            // Out-of-range indexes are ignored.
            if ((index >= 0) && (index < gridView.Rows.Count))
            {
                gridView.Rows[index].Selected = true;
            }
        }


        /// <summary>
        /// Updates service status to requested status
        /// </summary>
        /// <param name="rowIndex">Index of row to update</param>
        /// <param name="cellName">Name of status cell</param>
        /// <param name="action">Action to perform with service</param>
        public void UpdateRowCellStatus(int rowIndex, string cellName, Action action)
        {
            // Only the row index is range-checked; cellName must name an existing column. The
            // shown text comes from the resource "Service_Start_Action_" plus the action name, for
            // example Action.Stop gives "Service_Start_Action_Stop".
            if ((rowIndex >= 0) && (rowIndex < gridView.Rows.Count))
            {
                DataGridViewCell cell = gridView.Rows[rowIndex].Cells[cellName];
                cell.Value = ResHelper.GetString("Service_Start_Action_" + action);
                // Repaints only the changed cell.
                gridView.InvalidateCell(cell);
            }
        }


        /// <summary>
        /// Sets currently selected language to column
        /// </summary>
        /// <param name="column">Grid view column</param>
        private void LocalizeColumnsHeader(DataGridViewColumn column)
        {
            if (column != null)
            {
                // Headers are matched on DataPropertyName, the bound table column. Other columns
                // keep their generated header.
                if (column.DataPropertyName == "DisplayName")
                {
                    column.HeaderText = ResHelper.GetString("Grid_Column_DisplayName");
                }
                else if (column.DataPropertyName == "Installed")
                {
                    column.HeaderText = ResHelper.GetString("Grid_Column_Installed");
                }
                else if (column.DataPropertyName == "Status")
                {
                    column.HeaderText = ResHelper.GetString("Grid_Column_Status");
                }
            }
        }


        /// <summary>
        /// Select row before context menu is needed - to perform context operations on row
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void gridView_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // Right-clicking an unselected row first makes it the only selection, so context
            // actions apply to the row under the cursor and not to an earlier selection.
            if (!gridView.Rows[e.RowIndex].Selected)
            {
                // Unselect all rows
                foreach (DataGridViewRow row in gridView.SelectedRows)
                {
                    gridView.Rows[row.Index].Selected = false;
                }

                gridView.Rows[e.RowIndex].Selected = true;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.ShowCellErrors = false;
            this.gridView.ShowEditingIcon = false;
            this.gridView.ShowRowErrors = false;
            this.gridView.Size = new System.Drawing.Size(500, 300);
            this.gridView.TabIndex = 0;
            this.gridView.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.gridView_RowContextMenuStripNeeded);
            // 
            // GridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.gridView);
            this.Name = "GridControl";
            this.Size = new System.Drawing.Size(500, 300);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
