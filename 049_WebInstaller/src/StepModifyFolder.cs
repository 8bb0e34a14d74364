/*
 * A wizard step that asks for an existing installation folder to modify. It checks that folder
 * before letting the wizard move on. On load it localizes the labels and prefills the path from
 * the IIS root plus "\KenticoCMS"; the browse button opens a folder dialog seeded from that text
 * or the IIS root. FinishStep accepts the folder only if it exists, holds both files and
 * subdirectories, and passes InstallerHelper.CheckVersion. A project type mismatch must be
 * confirmed by the user. On success it stores the component list and the folder in the shared
 * Installer state; every failure shows a message box and returns false.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using CMS.IO;

using WinInstallerHelper;

namespace WebInstaller
{
    #region Modify Folder

    public class StepModifyFolder : AbstractStep
    {
        #region Components constructor

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;


        /// <summary>
        /// Initializes a new instance of the StepModifyFolder class.
        /// </summary>
        public StepModifyFolder()
        {
            InitializeComponent();
        }

        #endregion

        #region "Overriden properties"

        /// <summary>
        /// Gets a step label.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepModifyFolder.Label");
            }
        }


        /// <summary>
        /// Gets a step description.
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepModifyFolder.Description");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns TRUE if step is successfully completed and could move to another step.
        /// </summary>
        public override bool FinishStep()
        {
            try
            {
                // Surrounding spaces and all trailing backslashes are removed, so "
                // C:\inetpub\wwwroot\KenticoCMS\ " becomes "C:\inetpub\wwwroot\KenticoCMS", the
                // form later saved as TargetDirectory.
                string baseDirPath = txtFolder.Text.Trim().TrimEnd('\\');

                if (Directory.Exists(baseDirPath))
                {
                    DirectoryInfo dirInfo = DirectoryInfo.New(baseDirPath);
                    FileInfo[] files = dirInfo.GetFiles();
                    DirectoryInfo[] dirs = dirInfo.GetDirectories();

                    // Both counts must be non-zero. A folder holding only files, or only
                    // subfolders, is reported as empty.
                    if ((files.Length > 0) && (dirs.Length > 0))
                    {
                        // Check if target directory is valid kentico project
                        bool directoryIsKenticoProject = WinInstallerHelper.InstallerHelper.CheckVersion(baseDirPath);
                        if (directoryIsKenticoProject)
                        {
                            bool isWebApplication = WinInstallerHelper.InstallerHelper.IsWebApplication(baseDirPath);

                            // A folder detected as a web application is about to be modified as a
                            // web site project. Yes continues despite the mismatch, and No keeps
                            // the user on this step.
                            if (isWebApplication && (Installer.ProjectType == ProjectTypeEnum.WebSite))
                            {
                                if (MessageBox.Show(this, ResHelper.GetString("StepModifyFolder.ChangingTypeOfProjectIsNotSupported"), StepLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                            else if (!isWebApplication && ((Installer.ProjectType == ProjectTypeEnum.WebApplication) || (Installer.ProjectType == ProjectTypeEnum.WindowsAzure)))
                            {
                                if (MessageBox.Show(this, ResHelper.GetString("StepModifyFolder.ChangingTypeOfProjectIsNotSupported"), StepLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    return false;
                                }
                            }

                            // The component list comes from Installer.InstallerHelper rather than
                            // from a choice made on this step.
                            Installer.Components = Installer.InstallerHelper.GetComponentsToInstall();
                            Installer.TargetDirectory = baseDirPath;
                            MainForm.ButtonNext.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show(this, ResHelper.GetString("StepModifyFolder.NotKenticoOrWrongVersion"), StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ResHelper.GetString("StepModifyFolder.EmptyDirectory"), StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(this, ResHelper.GetString("StepModifyFolder.DirectoryNotExist"), StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // True is reached only through the fully validated branch. Every other branch has
                // already returned false after showing its message.
                return true;
            }
            catch (Exception ex)
            {
                // The exception text is appended to the localized prefix and the step label. Next
                // is re-enabled so the user can correct the path and try again.
                MessageBox.Show(this, ResHelper.GetString("Steps.ErrorFinish") + StepLabel + ": " + ex.Message, StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                MainForm.ButtonNext.Enabled = true;
                return false;
            }
        }


        #endregion


        #region "Events"

        /// <summary>
        /// When form loads, precheck web applications folder as installation target
        /// </summary>
        private void StepModifyFolder_Load(object sender, EventArgs e)
        {
            // Set correct language
            lblInfo.Text = ResHelper.GetString("StepModifyFolder.lblInfo");
            lblFolder.Text = ResHelper.GetString("StepModifyFolder.lblFolder");
            btnBrowse.Text = ResHelper.GetString("StepModifyFolder.btnBrowse");
            
            // The path is prefilled only if the IIS directory is known and exists. Otherwise the
            // designer default path stays in the box.
            string inetpubWwwRoot = InstallationHelper.IISHelper.GetIISDirectory();
            if (!String.IsNullOrEmpty(inetpubWwwRoot) && Directory.Exists(inetpubWwwRoot))
            {
                // For example, an IIS root of "C:\inetpub\wwwroot\" yields
                // "C:\inetpub\wwwroot\KenticoCMS". TrimEnd prevents a doubled backslash.
                txtFolder.Text = inetpubWwwRoot.TrimEnd('\\') + "\\KenticoCMS";
            }
        }


        /// <summary>
        /// Browse for target forlder
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog's own setting is saved here and restored after the dialog closes.
            bool originalSetting = folderBrowserDialog1.ShowNewFolderButton;
            folderBrowserDialog1.Description = ResHelper.GetString("StepModifyFolder.FolderBrowseDescription");
            
            // The IIS root is used as a starting point only when the dialog has no selected path
            // yet, which is the first time it opens.
            if (string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
            {
                string inetpubWwwRoot = InstallationHelper.IISHelper.GetIISDirectory();
                if (!String.IsNullOrEmpty(inetpubWwwRoot) && Directory.Exists(inetpubWwwRoot))
                {
                    folderBrowserDialog1.SelectedPath = inetpubWwwRoot;
                }
            }

            // Suggest to browse previously selected folder
            if (Directory.Exists(txtFolder.Text.Trim()))
            {
                folderBrowserDialog1.SelectedPath = txtFolder.Text.Trim();
            }
            // Do not allow to make new directory at this step
            folderBrowserDialog1.ShowNewFolderButton = false;

            // Cancelling leaves the text box unchanged.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = folderBrowserDialog1.SelectedPath;
            }
            // Dialog default settings
            folderBrowserDialog1.ShowNewFolderButton = originalSetting;
        }
        #endregion


        #region "Component Designer generated code"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if the
            // designer created it.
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
            this.pnlStep = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlStep.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.panel2);
            this.pnlStep.Controls.Add(this.lblInfo);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(10, 15, 10, 10);
            this.pnlStep.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtFolder);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btnBrowse);
            this.panel2.Controls.Add(this.lblFolder);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(574, 21);
            this.panel2.TabIndex = 8;
            // 
            // txtFolder
            // 
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFolder.Location = new System.Drawing.Point(110, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(379, 20);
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
            this.lblFolder.Size = new System.Drawing.Size(110, 21);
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
            // StepModifyFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepModifyFolder";
            this.Size = new System.Drawing.Size(596, 359);
            this.Load += new System.EventHandler(this.StepModifyFolder_Load);
            this.pnlStep.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }

    #endregion
}
