namespace WebInstaller
{
    partial class StepRemote
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region "Component Designer generated code"

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStep = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAppPool = new System.Windows.Forms.Label();
            this.drpAppPoolMode = new WebInstaller.AppPoolComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.drpIISVersion = new WebInstaller.IISVersionComboBox();
            this.lblIISVersion = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlFolder = new System.Windows.Forms.Panel();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlStep.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.panel1);
            this.pnlStep.Controls.Add(this.panel4);
            this.pnlStep.Controls.Add(this.pnlFolder);
            this.pnlStep.Controls.Add(this.lblInfo);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(10, 15, 10, 10);
            this.pnlStep.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAppPool);
            this.panel1.Controls.Add(this.drpAppPoolMode);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 107);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panel1.Size = new System.Drawing.Size(574, 36);
            this.panel1.TabIndex = 11;
            // 
            // lblAppPool
            // 
            this.lblAppPool.AutoSize = true;
            this.lblAppPool.Location = new System.Drawing.Point(0, 19);
            this.lblAppPool.Name = "lblAppPool";
            this.lblAppPool.Size = new System.Drawing.Size(123, 13);
            this.lblAppPool.TabIndex = 9;
            this.lblAppPool.Text = "Type of application pool:";
            // 
            // drpAppPoolMode
            // 
            this.drpAppPoolMode.Dock = System.Windows.Forms.DockStyle.Right;
            this.drpAppPoolMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpAppPoolMode.FormattingEnabled = true;
            this.drpAppPoolMode.Items.AddRange(new object[] {
            "Integrated",
            "Classic"});
            this.drpAppPoolMode.Location = new System.Drawing.Point(135, 15);
            this.drpAppPoolMode.Name = "drpAppPoolMode";
            this.drpAppPoolMode.SelectedPoolMode = InstallationHelper.InstallerAppPoolEnum.ASPNET_Integrated;
            this.drpAppPoolMode.Size = new System.Drawing.Size(121, 21);
            this.drpAppPoolMode.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(256, 15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(318, 21);
            this.panel2.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.drpIISVersion);
            this.panel4.Controls.Add(this.lblIISVersion);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 71);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panel4.Size = new System.Drawing.Size(574, 36);
            this.panel4.TabIndex = 12;
            // 
            // drpIISVersion
            // 
            this.drpIISVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.drpIISVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpIISVersion.FormattingEnabled = true;
            this.drpIISVersion.Items.AddRange(new object[] {
            "StepIIS.iis6",
            "StepIIS.iis7"});
            this.drpIISVersion.Location = new System.Drawing.Point(135, 15);
            this.drpIISVersion.Name = "drpIISVersion";
            this.drpIISVersion.SelectedVersion = IISVersionEnum.IIS6;
            this.drpIISVersion.Size = new System.Drawing.Size(121, 21);
            this.drpIISVersion.TabIndex = 10;
            this.drpIISVersion.SelectedIndexChanged += new System.EventHandler(this.drpIISVersion_SelectedIndexChanged);
            // 
            // lblIISVersion
            // 
            this.lblIISVersion.AutoSize = true;
            this.lblIISVersion.Location = new System.Drawing.Point(0, 19);
            this.lblIISVersion.Name = "lblIISVersion";
            this.lblIISVersion.Size = new System.Drawing.Size(123, 13);
            this.lblIISVersion.TabIndex = 9;
            this.lblIISVersion.Text = "Type of application pool:";
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(256, 15);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(318, 21);
            this.panel5.TabIndex = 7;
            // 
            // pnlFolder
            // 
            this.pnlFolder.Controls.Add(this.txtFolder);
            this.pnlFolder.Controls.Add(this.panel3);
            this.pnlFolder.Controls.Add(this.btnBrowse);
            this.pnlFolder.Controls.Add(this.lblFolder);
            this.pnlFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFolder.Location = new System.Drawing.Point(10, 50);
            this.pnlFolder.Name = "pnlFolder";
            this.pnlFolder.Size = new System.Drawing.Size(574, 21);
            this.pnlFolder.TabIndex = 8;
            // 
            // txtFolder
            // 
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtFolder.Location = new System.Drawing.Point(135, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(354, 20);
            this.txtFolder.TabIndex = 5;
            this.txtFolder.Text = "c:\\Inetpub\\wwwroot\\KenticoCMS";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(489, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 21);
            this.panel3.TabIndex = 7;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBrowse.Location = new System.Drawing.Point(499, 0);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 21);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Browse ...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblFolder
            // 
            this.lblFolder.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFolder.Location = new System.Drawing.Point(0, 0);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(115, 21);
            this.lblFolder.TabIndex = 4;
            this.lblFolder.Text = "Choose target folder:";
            this.lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(10, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(574, 35);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Please choose the web site location:";
            // 
            // StepRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepRemote";
            this.Size = new System.Drawing.Size(596, 359);
            this.Load += new System.EventHandler(this.StepRemote_Load);
            this.pnlStep.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlFolder.ResumeLayout(false);
            this.pnlFolder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Panel panel1;
        private AppPoolComboBox drpAppPoolMode;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblAppPool;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblIISVersion;
        private System.Windows.Forms.Panel panel5;
        private IISVersionComboBox drpIISVersion;
    }
}
