namespace WebInstaller
{
    partial class StepSelectComponents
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

        #region "Component Designer generated code"

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStep = new System.Windows.Forms.Panel();
            this.lnkDeselect = new System.Windows.Forms.LinkLabel();
            this.lnkSelect = new System.Windows.Forms.LinkLabel();
            this.elemTree = new WebInstaller.ComponentsTree();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.lnkDeselect);
            this.pnlStep.Controls.Add(this.lnkSelect);
            this.pnlStep.Controls.Add(this.elemTree);
            this.pnlStep.Controls.Add(this.lblInfo);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(10, 15, 10, 10);
            this.pnlStep.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.TabIndex = 3;
            // 
            // lnkDeselect
            // 
            this.lnkDeselect.AutoSize = true;
            this.lnkDeselect.Location = new System.Drawing.Point(544, 19);
            this.lnkDeselect.Name = "lnkDeselect";
            this.lnkDeselect.Size = new System.Drawing.Size(62, 13);
            this.lnkDeselect.TabIndex = 5;
            this.lnkDeselect.TabStop = true;
            this.lnkDeselect.Text = "Deselect all";
            this.lnkDeselect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeselect_LinkClicked);
            // 
            // lnkSelect
            // 
            this.lnkSelect.AutoSize = true;
            this.lnkSelect.Location = new System.Drawing.Point(488, 19);
            this.lnkSelect.Name = "lnkSelect";
            this.lnkSelect.Size = new System.Drawing.Size(50, 13);
            this.lnkSelect.TabIndex = 4;
            this.lnkSelect.TabStop = true;
            this.lnkSelect.Text = "Select all";
            this.lnkSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelect_LinkClicked);
            // 
            // elemTree
            // 
            this.elemTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.elemTree.InstallerHelper = null;
            this.elemTree.Location = new System.Drawing.Point(16, 47);
            this.elemTree.Name = "elemTree";
            this.elemTree.Size = new System.Drawing.Size(590, 238);
            this.elemTree.TabIndex = 3;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(13, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(353, 32);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "Select components:";
            // 
            // StepSelectComponents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepSelectComponents";
            this.Size = new System.Drawing.Size(596, 359);
            this.Load += new System.EventHandler(this.StepSelectComponents_Load);
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.Label lblInfo;
        private ComponentsTree elemTree;
        private System.Windows.Forms.LinkLabel lnkDeselect;
        private System.Windows.Forms.LinkLabel lnkSelect;
    }
}
