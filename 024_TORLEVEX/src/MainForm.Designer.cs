using System;
using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components;
        private StatusControl ctrtlStatus;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private WinFormsFramework.HeaderControl ctrlHeader;
        private ToolbarControl ctrlToolbar;
        private LabelTextControl ctrlInstancePath;
        private GridControl ctrlGrid;

        #region "Methods"

        /// <summary>
        /// Releases all resources used by this <see cref="T:System.Windows.Forms.Control"/>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ctrtlStatus = new TORLEVEX.StatusControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlHeader = new WinFormsFramework.HeaderControl();
            this.ctrlToolbar = new TORLEVEX.ToolbarControl();
            this.ctrlInstancePath = new TORLEVEX.LabelTextControl();
            this.ctrlGrid = new TORLEVEX.GridControl();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrtlStatus
            // 
            this.ctrtlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctrtlStatus.Location = new System.Drawing.Point(0, 580);
            this.ctrtlStatus.Name = "ctrtlStatus";
            this.ctrtlStatus.Size = new System.Drawing.Size(908, 23);
            this.ctrtlStatus.StatusText = "Status:";
            this.ctrtlStatus.TabIndex = 1;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.ctrlHeader, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.ctrlToolbar, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.ctrlInstancePath, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.ctrlGrid, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(908, 580);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // ctrlHeader
            // 
            this.ctrlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(93)))), ((int)(((byte)(148)))));
            this.ctrlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlHeader.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlHeader.Name = "ctrlHeader";
            this.ctrlHeader.Size = new System.Drawing.Size(908, 79);
            this.ctrlHeader.TabIndex = 0;
            // 
            // ctrlToolbar
            // 
            this.ctrlToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlToolbar.Location = new System.Drawing.Point(0, 79);
            this.ctrlToolbar.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlToolbar.Name = "ctrlToolbar";
            this.ctrlToolbar.Size = new System.Drawing.Size(908, 45);
            this.ctrlToolbar.TabIndex = 1;
            // 
            // ctrlInstancePath
            // 
            this.ctrlInstancePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlInstancePath.InstanceValue = "";
            this.ctrlInstancePath.Location = new System.Drawing.Point(3, 127);
            this.ctrlInstancePath.Name = "ctrlInstancePath";
            this.ctrlInstancePath.Size = new System.Drawing.Size(902, 22);
            this.ctrlInstancePath.TabIndex = 2;
            // 
            // ctrlGrid
            // 
            this.ctrlGrid.AutoScroll = true;
            this.ctrlGrid.AutoSize = true;
            this.ctrlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlGrid.Location = new System.Drawing.Point(3, 155);
            this.ctrlGrid.Name = "ctrlGrid";
            this.ctrlGrid.Size = new System.Drawing.Size(902, 422);
            this.ctrlGrid.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 603);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.ctrtlStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 300);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
