namespace EVVETIA
{
    partial class FormCheck
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheck));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblFailedToConnect = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ucProjList = new EVVETIA.CheckProjList();
            this.HFTree = new EVVETIA.HotfixTreeView();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.txtDescription = new System.Windows.Forms.WebBrowser();
            this.pnlLabelDescription = new System.Windows.Forms.Panel();
            this.lblUpdateDescription = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.timerDownload = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.pnlDownProgress = new System.Windows.Forms.Panel();
            this.lblDownload = new System.Windows.Forms.Label();
            this.timerApply = new System.Windows.Forms.Timer(this.components);
            this.pnlFormDescription = new System.Windows.Forms.Panel();
            this.lblProjectsToUpdate = new System.Windows.Forms.Label();
            this.lblAvalableUpgrades = new System.Windows.Forms.Label();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.pnlLabelDescription.SuspendLayout();
            this.pnlDownProgress.SuspendLayout();
            this.pnlFormDescription.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // header
            // 
            this.header.Size = new System.Drawing.Size(892, 80);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainer1.Location = new System.Drawing.Point(0, 100);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblFailedToConnect);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel1.Controls.Add(this.ucProjList);
            this.splitContainer1.Panel1.Controls.Add(this.HFTree);
            this.splitContainer1.Panel1MinSize = 150;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlDescription);
            this.splitContainer1.Panel2.Controls.Add(this.pnlLabelDescription);
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(892, 425);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 2;
            // 
            // lblFailedToConnect
            // 
            this.lblFailedToConnect.AutoSize = true;
            this.lblFailedToConnect.BackColor = System.Drawing.Color.White;
            this.lblFailedToConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lblFailedToConnect.ForeColor = System.Drawing.Color.Red;
            this.lblFailedToConnect.Location = new System.Drawing.Point(28, 77);
            this.lblFailedToConnect.Name = "lblFailedToConnect";
            this.lblFailedToConnect.Size = new System.Drawing.Size(116, 13);
            this.lblFailedToConnect.TabIndex = 4;
            this.lblFailedToConnect.Text = "lblFailedToConnect";
            this.lblFailedToConnect.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = global::EVVETIA.Properties.Resources.ajax_loader;
            this.pictureBox1.Location = new System.Drawing.Point(103, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 39);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // ucProjList
            // 
            this.ucProjList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucProjList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucProjList.HUList = null;
            this.ucProjList.Location = new System.Drawing.Point(249, 0);
            this.ucProjList.Name = "ucProjList";
            this.ucProjList.SelectionEnabled = false;
            this.ucProjList.Size = new System.Drawing.Size(643, 250);
            this.ucProjList.TabIndex = 8;
            this.ucProjList.OnCellDoubleClick += new EVVETIA.CheckProjList.CheckCellDoubleClick(this.checkProjList1_OnCellDoubleClick);
            this.ucProjList.OnSelectionChanged += new System.EventHandler(this.checkProjList1_OnSelectionChanged);
            // 
            // HFTree
            // 
            this.HFTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HFTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.HFTree.FullRowSelect = true;
            this.HFTree.HideSelection = false;
            this.HFTree.Location = new System.Drawing.Point(0, 0);
            this.HFTree.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.HFTree.Name = "HFTree";
            this.HFTree.Size = new System.Drawing.Size(249, 250);
            this.HFTree.TabIndex = 2;
            this.HFTree.OnHotfixBranchSelected += new EVVETIA.HotfixBranchSelected(this.hotfixTreeView1_OnHotfixBranchSelected);
            this.HFTree.OnUpgradeBranchSelected += new EVVETIA.UpgradeBranchSelected(this.hotfixTreeView1_OnUpgradeBranchSelected);
            this.HFTree.OnHotfixMajorVersionSelected += new EVVETIA.HotfixMajorVersionSelected(this.hotfixTreeView1_OnHotfixMajorVersionSelected);
            this.HFTree.OnHotfixNodeSelected += new EVVETIA.HotfixNodeSelected(this.HFTree_OnHotfixNodeSelected);
            this.HFTree.OnUpgradeNodeSelected += new EVVETIA.UpgradeNodeSelected(this.hotfixTreeView1_OnUpgradeNodeSelected);
            // 
            // pnlDescription
            // 
            this.pnlDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDescription.Controls.Add(this.txtDescription);
            this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription.Location = new System.Drawing.Point(0, 22);
            this.pnlDescription.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new System.Drawing.Size(892, 150);
            this.pnlDescription.TabIndex = 10;
            // 
            // txtDescription
            // 
            this.txtDescription.AllowNavigation = false;
            this.txtDescription.AllowWebBrowserDrop = false;
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.IsWebBrowserContextMenuEnabled = false;
            this.txtDescription.Location = new System.Drawing.Point(0, 0);
            this.txtDescription.MinimumSize = new System.Drawing.Size(20, 20);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(890, 148);
            this.txtDescription.TabIndex = 9;
            this.txtDescription.WebBrowserShortcutsEnabled = false;
            // 
            // pnlLabelDescription
            // 
            this.pnlLabelDescription.BackColor = System.Drawing.Color.White;
            this.pnlLabelDescription.BackgroundImage = global::EVVETIA.Properties.Resources.formcheck_labels_bg;
            this.pnlLabelDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLabelDescription.Controls.Add(this.lblUpdateDescription);
            this.pnlLabelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLabelDescription.Location = new System.Drawing.Point(0, 0);
            this.pnlLabelDescription.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLabelDescription.Name = "pnlLabelDescription";
            this.pnlLabelDescription.Size = new System.Drawing.Size(892, 22);
            this.pnlLabelDescription.TabIndex = 11;
            // 
            // lblUpdateDescription
            // 
            this.lblUpdateDescription.AutoSize = true;
            this.lblUpdateDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lblUpdateDescription.Location = new System.Drawing.Point(3, 4);
            this.lblUpdateDescription.Name = "lblUpdateDescription";
            this.lblUpdateDescription.Size = new System.Drawing.Size(125, 13);
            this.lblUpdateDescription.TabIndex = 1;
            this.lblUpdateDescription.Text = "lblUpdateDescription";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(804, 13);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 27);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(714, 13);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 27);
            this.btnDownload.TabIndex = 6;
            this.btnDownload.Text = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(623, 13);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 27);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // timerDownload
            // 
            this.timerDownload.Tick += new System.EventHandler(this.timerDownload_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar1.Location = new System.Drawing.Point(3, 18);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(156, 23);
            this.progressBar1.TabIndex = 8;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Location = new System.Drawing.Point(165, 18);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(61, 23);
            this.btnStop.TabIndex = 9;
            this.btnStop.Text = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // pnlDownProgress
            // 
            this.pnlDownProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlDownProgress.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background_infopanel;
            this.pnlDownProgress.Controls.Add(this.lblDownload);
            this.pnlDownProgress.Controls.Add(this.progressBar1);
            this.pnlDownProgress.Controls.Add(this.btnStop);
            this.pnlDownProgress.Location = new System.Drawing.Point(3, 5);
            this.pnlDownProgress.Name = "pnlDownProgress";
            this.pnlDownProgress.Size = new System.Drawing.Size(321, 44);
            this.pnlDownProgress.TabIndex = 10;
            this.pnlDownProgress.Visible = false;
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.BackColor = System.Drawing.Color.Transparent;
            this.lblDownload.Location = new System.Drawing.Point(3, 2);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(65, 13);
            this.lblDownload.TabIndex = 10;
            this.lblDownload.Text = "lblDownload";
            // 
            // timerApply
            // 
            this.timerApply.Tick += new System.EventHandler(this.timerApply_Tick);
            // 
            // pnlFormDescription
            // 
            this.pnlFormDescription.BackColor = System.Drawing.Color.White;
            this.pnlFormDescription.BackgroundImage = global::EVVETIA.Properties.Resources.formcheck_labels_bg;
            this.pnlFormDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFormDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFormDescription.Controls.Add(this.lblProjectsToUpdate);
            this.pnlFormDescription.Controls.Add(this.lblAvalableUpgrades);
            this.pnlFormDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFormDescription.Location = new System.Drawing.Point(0, 80);
            this.pnlFormDescription.Name = "pnlFormDescription";
            this.pnlFormDescription.Size = new System.Drawing.Size(892, 22);
            this.pnlFormDescription.TabIndex = 11;
            // 
            // lblProjectsToUpdate
            // 
            this.lblProjectsToUpdate.AutoSize = true;
            this.lblProjectsToUpdate.BackColor = System.Drawing.Color.Transparent;
            this.lblProjectsToUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lblProjectsToUpdate.Location = new System.Drawing.Point(245, 4);
            this.lblProjectsToUpdate.Name = "lblProjectsToUpdate";
            this.lblProjectsToUpdate.Size = new System.Drawing.Size(122, 13);
            this.lblProjectsToUpdate.TabIndex = 1;
            this.lblProjectsToUpdate.Text = "lblProjectsToUpdate";
            // 
            // lblAvalableUpgrades
            // 
            this.lblAvalableUpgrades.AutoSize = true;
            this.lblAvalableUpgrades.BackColor = System.Drawing.Color.Transparent;
            this.lblAvalableUpgrades.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lblAvalableUpgrades.Location = new System.Drawing.Point(3, 4);
            this.lblAvalableUpgrades.Name = "lblAvalableUpgrades";
            this.lblAvalableUpgrades.Size = new System.Drawing.Size(123, 13);
            this.lblAvalableUpgrades.TabIndex = 0;
            this.lblAvalableUpgrades.Text = "lblAvalableUpgrades";
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background;
            this.panel2.Controls.Add(this.btnApply);
            this.panel2.Controls.Add(this.btnDownload);
            this.panel2.Controls.Add(this.pnlDownProgress);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Location = new System.Drawing.Point(0, 524);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(892, 52);
            this.panel2.TabIndex = 12;
            // 
            // FormCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(892, 576);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlFormDescription);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 450);
            this.Name = "FormCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormCheck";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCheck_FormClosing);
            this.Load += new System.EventHandler(this.FormCheck_Load);
            this.Controls.SetChildIndex(this.header, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlFormDescription, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlLabelDescription.ResumeLayout(false);
            this.pnlLabelDescription.PerformLayout();
            this.pnlDownProgress.ResumeLayout(false);
            this.pnlDownProgress.PerformLayout();
            this.pnlFormDescription.ResumeLayout(false);
            this.pnlFormDescription.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private HotfixTreeView HFTree;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private CheckProjList ucProjList;
        private System.Windows.Forms.Timer timerDownload;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Panel pnlDownProgress;
        private System.Windows.Forms.Timer timerApply;
        private System.Windows.Forms.Label lblDownload;
        private System.Windows.Forms.Panel pnlFormDescription;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timerLoad;
        private System.Windows.Forms.Label lblFailedToConnect;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.WebBrowser txtDescription;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label lblAvalableUpgrades;
        private System.Windows.Forms.Label lblProjectsToUpdate;
        private System.Windows.Forms.Panel pnlLabelDescription;
        private System.Windows.Forms.Label lblUpdateDescription;
    }
}
