namespace EVVETIA
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tlinstall = new System.Windows.Forms.ToolStripButton();
            this.tlregister = new System.Windows.Forms.ToolStripButton();
            this.tledit = new System.Windows.Forms.ToolStripButton();
            this.tlunregister = new System.Windows.Forms.ToolStripButton();
            this.tluninstall = new System.Windows.Forms.ToolStripButton();
            this.tlupgrade = new System.Windows.Forms.ToolStripButton();
            this.tlcheck = new System.Windows.Forms.ToolStripButton();
            this.tlbrowse = new System.Windows.Forms.ToolStripButton();
            this.tladministration = new System.Windows.Forms.ToolStripButton();
            this.tlservices = new System.Windows.Forms.ToolStripButton();
            this.filter = new EVVETIA.Filter();
            this.grdList = new System.Windows.Forms.DataGridView();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itmbrowse = new System.Windows.Forms.ToolStripMenuItem();
            this.itmmodify = new System.Windows.Forms.ToolStripMenuItem();
            this.itmregister = new System.Windows.Forms.ToolStripMenuItem();
            this.itmunregister = new System.Windows.Forms.ToolStripMenuItem();
            this.itmuninstall = new System.Windows.Forms.ToolStripMenuItem();
            this.itmupgradehotfix = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.menuGrid.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlinstall,
            this.tlregister,
            this.tledit,
            this.tlunregister,
            this.tluninstall,
            this.tlupgrade,
            this.tlcheck,
            this.tlbrowse,
            this.tladministration,
            this.tlservices});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(884, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // tlinstall
            // 
            this.tlinstall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlinstall.Name = "tlinstall";
            this.tlinstall.Click += new System.EventHandler(this.tlinstall_Click);
            // 
            // tlregister
            // 
            this.tlregister.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlregister.Name = "tlregister";
            this.tlregister.Click += new System.EventHandler(this.tlregister_Click);
            // 
            // tledit
            // 
            this.tledit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tledit.Name = "tledit";
            this.tledit.Click += new System.EventHandler(this.tledit_Click);
            // 
            // tlunregister
            // 
            this.tlunregister.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlunregister.Name = "tlunregister";
            this.tlunregister.Click += new System.EventHandler(this.tlunregister_Click);
            // 
            // tluninstall
            // 
            this.tluninstall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tluninstall.Name = "tluninstall";
            this.tluninstall.Click += new System.EventHandler(this.tluninstall_Click);
            // 
            // tlupgrade
            // 
            this.tlupgrade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlupgrade.Name = "tlupgrade";
            this.tlupgrade.Click += new System.EventHandler(this.tlupgrade_Click);
            // 
            // tlcheck
            // 
            this.tlcheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlcheck.Name = "tlcheck";
            this.tlcheck.Click += new System.EventHandler(this.tlcheck_Click);
            // 
            // tlbrowse
            // 
            this.tlbrowse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlbrowse.Name = "tlbrowse";
            this.tlbrowse.Click += new System.EventHandler(this.tlbrowse_Click);
            // 
            // tladministration
            // 
            this.tladministration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tladministration.Name = "tladministration";
            this.tladministration.Click += new System.EventHandler(this.tladministration_Click);
            // 
            // tlservices
            // 
            this.tlservices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlservices.Name = "tlservices";
            this.tlservices.Click += new System.EventHandler(this.tlservices_Click);
            // 
            // filter
            // 
            this.filter.Delayed = true;
            this.filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.filter.Location = new System.Drawing.Point(0, 25);
            this.filter.Name = "filter";
            this.filter.Size = new System.Drawing.Size(884, 30);
            this.filter.TabIndex = 1;
            this.filter.OnFilterChanged += new EVVETIA.Filter.FilterChanged(this.filter_OnFilterChanged);
            // 
            // grdList
            // 
            this.grdList.AllowUserToAddRows = false;
            this.grdList.AllowUserToDeleteRows = false;
            this.grdList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.grdList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdList.ContextMenuStrip = this.menuGrid;
            this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdList.Location = new System.Drawing.Point(0, 55);
            this.grdList.Name = "grdList";
            this.grdList.ReadOnly = true;
            this.grdList.RowHeadersWidth = 24;
            this.grdList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdList.Size = new System.Drawing.Size(884, 484);
            this.grdList.TabIndex = 2;
            this.grdList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdList_CellDoubleClick);
            this.grdList.SelectionChanged += new System.EventHandler(this.grdList_SelectionChanged);
            // 
            // menuGrid
            // 
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmbrowse,
            this.itmmodify,
            this.itmregister,
            this.itmunregister,
            this.itmuninstall,
            this.itmupgradehotfix});
            this.menuGrid.Name = "menuGrid";
            // 
            // itmbrowse
            // 
            this.itmbrowse.Name = "itmbrowse";
            this.itmbrowse.Click += new System.EventHandler(this.tlbrowse_Click);
            // 
            // itmmodify
            // 
            this.itmmodify.Name = "itmmodify";
            this.itmmodify.Click += new System.EventHandler(this.tledit_Click);
            // 
            // itmregister
            // 
            this.itmregister.Name = "itmregister";
            this.itmregister.Click += new System.EventHandler(this.tlregister_Click);
            // 
            // itmunregister
            // 
            this.itmunregister.Name = "itmunregister";
            this.itmunregister.Click += new System.EventHandler(this.tlunregister_Click);
            // 
            // itmuninstall
            // 
            this.itmuninstall.Name = "itmuninstall";
            this.itmuninstall.Click += new System.EventHandler(this.tluninstall_Click);
            // 
            // itmupgradehotfix
            // 
            this.itmupgradehotfix.Name = "itmupgradehotfix";
            this.itmupgradehotfix.Click += new System.EventHandler(this.tlupgrade_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 539);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(884, 22);
            this.statusStrip.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 500;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.grdList);
            this.Controls.Add(this.filter);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.menuGrid.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tlinstall;
        private System.Windows.Forms.ToolStripButton tlregister;
        private System.Windows.Forms.ToolStripButton tledit;
        private System.Windows.Forms.ToolStripButton tlunregister;
        private System.Windows.Forms.ToolStripButton tluninstall;
        private System.Windows.Forms.ToolStripButton tlupgrade;
        private System.Windows.Forms.ToolStripButton tlcheck;
        private System.Windows.Forms.ToolStripButton tlbrowse;
        private System.Windows.Forms.ToolStripButton tladministration;
        private System.Windows.Forms.ToolStripButton tlservices;
        private EVVETIA.Filter filter;
        private System.Windows.Forms.DataGridView grdList;
        private System.Windows.Forms.ContextMenuStrip menuGrid;
        private System.Windows.Forms.ToolStripMenuItem itmbrowse;
        private System.Windows.Forms.ToolStripMenuItem itmmodify;
        private System.Windows.Forms.ToolStripMenuItem itmregister;
        private System.Windows.Forms.ToolStripMenuItem itmunregister;
        private System.Windows.Forms.ToolStripMenuItem itmuninstall;
        private System.Windows.Forms.ToolStripMenuItem itmupgradehotfix;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Timer timerStatus;
    }
}
