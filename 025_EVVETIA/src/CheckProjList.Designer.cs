using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using InstallationHelper;
using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Project list control.
    /// </summary>
    public class CheckProjList : UserControl
    {
        /// <summary>
        /// Handler of the cell double click.
        /// </summary>
        public delegate void CheckCellDoubleClick(object sender, Guid guid);

        /// <summary>
        /// Designer components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Grid with the items.
        /// </summary>
        private DataGridView grdList;

        /// <summary>
        /// Raised when the double click on the cell occurs.
        /// </summary>
        public event CheckCellDoubleClick OnCellDoubleClick;

        /// <summary>
        /// Raised when selection has changed.
        /// </summary>
        public event EventHandler OnSelectionChanged;

        /// <summary>
        /// If true the selection is allowed.
        /// </summary>
        public bool SelectionEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Index of the column with the selection check boxes.
        /// </summary>
        private int COL_SELECTION_INDEX = -1;

        /// <summary>
        /// List of HU items.
        /// </summary>
        public HotfixUpgradeList HUList
        {
            get;
            set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public CheckProjList()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Cell double click action.
        /// </summary>
        private void grdList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.RowIndex < grdList.Rows.Count))
            {
                String guid = Convert.ToString(this.grdList.Rows[e.RowIndex].Cells["GUID"].Value);
                int docId;
                try
                {
                    docId = Convert.ToInt32(guid);
                }
                catch
                {
                    docId = -1;
                }
                if (docId > 0)
                {
                    HUItem item = this.HUList.SelectItemByDocumentID(docId);
                    if ((item != null) && (this.OnCellDoubleClick != null))
                    {
                        this.OnCellDoubleClick(this, item.GUID);
                    }
                }

            }
        }


        private void GetLeaves(DataTable dt, TreeNode node)
        {
            if (node.Nodes.Count <= 0)
            {
                return;
            }

            if (HUList == null)
            {
                return;
            }

            HotfixTreeView.HotfixNode hotTreeNode = null;
            HotfixTreeView.UpgradeNode upgTreeNode = null;
            HotfixItem hotItem = null;
            UpgradeItem upgItem = null;
            foreach (TreeNode child in node.Nodes)
            {
                if (child is HotfixTreeView.HotfixNode)
                {
                    hotTreeNode = (HotfixTreeView.HotfixNode)child;
                    hotItem = HUList.SelectHotfixItem(hotTreeNode.GUID);
                    if (hotItem != null)
                    {
                        dt.Rows.Add(new object[] { hotItem.DocumentID, hotItem.Version, hotItem.ReleaseDate });
                    }
                }
                if (child is HotfixTreeView.UpgradeNode)
                {
                    upgTreeNode = (HotfixTreeView.UpgradeNode)child;
                    upgItem = HUList.SelectUpgradeItem(upgTreeNode.GUID);
                    if (upgItem != null)
                    {
                        dt.Rows.Add(new object[] { upgItem.DocumentID, upgItem.FromVersion + " -> " + upgItem.ToVersion, upgItem.ReleaseDate });
                    }
                }
            }
        }


        /// <summary>
        /// Removes all columns from grid.
        /// </summary>
        public void ClearColumns()
        {
            this.grdList.Columns.Clear();
        }


        /// <summary>
        /// Refreshes the window with the new list of items.
        /// </summary>
        /// <param name="lstItems">List of items to refresh</param>
        /// <param name="item">A parent item of lstItems</param>
        /// <param name="preselectItems">List of documentIds of items that need to be preselected</param>
        public void RefreshItems(List<WebProjectItem> lstItems, HUItem item, List<Guid> preselectItems)
        {
            if (lstItems != null)
            {
                grdList.Columns.Clear();
                DataTable dt = new DataTable();
                dt.Columns.Add("GUID");
                dt.Columns.Add("Name");
                dt.Columns.Add("URL");
                dt.Columns.Add("Version");
                dt.Columns.Add("Downloaded");
                foreach (WebProjectItem i in lstItems)
                {
                    String isDownloaded = TempStorage.ExeSetupDownloaded(item) ? ResHelper.GetString("general.yes") : ResHelper.GetString("general.no");
                    dt.Rows.Add(new object[] { i.GUID, i.Name, i.URL, i.Version.MainVersion, isDownloaded });
                }

                grdList.DataSource = dt;

                // Make all columns ReadOnly for now
                for (int i = grdList.Columns.Count - 1; i >= 0; i--)
                {
                    grdList.Columns[i].ReadOnly = true;
                }

                // Column with items' guid must not be visible
                grdList.Columns["GUID"].Visible = false;
                int guidIndex = grdList.Columns["GUID"].Index;
                COL_SELECTION_INDEX = guidIndex + 1;
                DataGridViewCheckBoxColumn checkCol = new DataGridViewCheckBoxColumn();
                grdList.Columns.Insert(COL_SELECTION_INDEX, checkCol);

                // Preselect the listed items, or all items if no list is specified.
                for (int row = grdList.RowCount - 1; row >= 0; row--)
                {
                    grdList.Rows[row].Cells[COL_SELECTION_INDEX].Value = (preselectItems == null) || preselectItems.Contains(new System.Guid(Convert.ToString(grdList.Rows[row].Cells[guidIndex].Value)));
                }

                grdList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grdList.MultiSelect = SelectionEnabled;
                if (!SelectionEnabled)
                {
                    grdList.DefaultCellStyle.SelectionBackColor = grdList.DefaultCellStyle.BackColor;
                    grdList.DefaultCellStyle.SelectionForeColor = grdList.ForeColor;
                }
                if (grdList.Rows.Count > 0)
                {
                    grdList.Rows[0].Selected = true;
                }
                grdList.Columns[COL_SELECTION_INDEX].Width = 40;
                grdList.Columns["Downloaded"].Width = 100;
            }
        }


        /// <summary>
        /// Returns count of grid items.
        /// </summary>
        /// <returns>Returns count of grid items</returns>
        public int GetItemsCount()
        {
            if (SelectionEnabled)
            {
                return grdList.SelectedRows.Count;
            }
            else
            {
                return grdList.Rows.Count;
            }
        }

        /// <summary>
        /// Returns the List of selected GUIDs (Document Id of the selected items).
        /// </summary>
        /// <returns>Returns the List of selected GUIDs (Document Id of the selected items)</returns>
        public List<Guid> GetSelectedGuidsFromGrid()
        {
            List<Guid> selectedGuids = new List<Guid>();
            if (grdList.Rows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in grdList.Rows)
                {
                    try
                    {
                        if (dgvr.Cells[COL_SELECTION_INDEX].Value.ToString() == true.ToString())
                        {
                            Guid selItemDocId = new System.Guid(Convert.ToString(dgvr.Cells["GUID"].Value));
                            selectedGuids.Add(selItemDocId);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.LogError("CheckProjList.GetGuidsFromGrid", ex, EventTypeEnum.AdvancedInformation);
                    }
                }
            }
            return selectedGuids;
        }

        private void grdList_SelectionChanged(object sender, EventArgs e)
        {
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdList = new DataGridView();
            ((ISupportInitialize)(this.grdList)).BeginInit();
            this.SuspendLayout();
            // 
            // grdList
            // 
            this.grdList.AllowUserToAddRows = false;
            this.grdList.AllowUserToDeleteRows = false;
            this.grdList.AllowUserToResizeColumns = false;
            this.grdList.AllowUserToResizeRows = false;
            this.grdList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdList.Dock = DockStyle.Fill;
            this.grdList.Location = new Point(0, 0);
            this.grdList.MultiSelect = false;
            this.grdList.Name = "grdList";
            this.grdList.RowHeadersVisible = false;
            this.grdList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdList.Size = new Size(499, 330);
            this.grdList.TabIndex = 0;
            this.grdList.CellDoubleClick += new DataGridViewCellEventHandler(this.grdList_CellDoubleClick);
            this.grdList.SelectionChanged += new EventHandler(this.grdList_SelectionChanged);
            // 
            // CheckProjList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grdList);
            this.Name = "CheckProjList";
            this.Size = new Size(499, 330);
            ((ISupportInitialize)(this.grdList)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
