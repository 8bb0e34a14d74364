/*
 * Collects where and how the web site is deployed: the target folder, the IIS version and the
 * application pool mode. The IIS version drop-down controls the pool drop-down, which is only
 * selectable for IIS7. FinishStep checks the folder and asks before using a non-empty folder or
 * creating a missing one. Only when every check passes does it write the folder, pool mode and IIS
 * version into Installer; a "No" answer or an exception returns false and leaves Installer
 * unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CMS.IO;

namespace WebInstaller
{
    /// <summary>
    /// Sets the remote settings (Target directory etc.)
    /// </summary>
    public partial class StepRemote : AbstractStep
    {
        protected override void Dispose(bool disposing)
        {
            // The components container may still be null, so it is disposed only when it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Constructor"

        public StepRemote()
        {
            // InitializeComponent creates the two combo boxes, so it must run before InitComboBox
            // is called on them.
            InitializeComponent();
            drpAppPoolMode.InitComboBox();
            drpIISVersion.InitComboBox();
        }

        #endregion


        #region "Step properties"

        /// <summary>
        /// Gets the step label
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepRemote.Label");
            }
        }


        /// <summary>
        /// Gets the step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepRemote.Description");
            }
        }

        #endregion        


        #region "Functions"

        public override bool FinishStep()
        {
            try
            {
                // Trimming stops stray spaces from the text box from becoming part of the checked
                // or created path.
                string directoryPath = txtFolder.Text.Trim();

                if (Directory.Exists(directoryPath))
                {
                    // Directory exists, look for files
                    DirectoryInfo directory = DirectoryInfo.New(directoryPath);
                    FileInfo[] files = directory.GetFiles();
                    DirectoryInfo[] dirs = directory.GetDirectories();

                    // Only a folder holding files or subfolders triggers the overwrite question;
                    // an existing empty folder is accepted silently.
                    if ((files.Length > 0) || (dirs.Length > 0))
                    {
                        // Files exists, ask before overwriting
                        if (MessageBox.Show(this, ResHelper.GetString("StepRemote.OverwriteDirectory"), this.StepLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            // Cancel
                            return false;
                        }
                    }
                }
                else
                {
                    // Directory does not exist ask before creating
                    if (MessageBox.Show(this, ResHelper.GetString("StepRemote.CreateDirectory"), this.StepLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Cancel
                        return false;
                    }

                    // Reached only after the user agrees to creation; a failure here is caught
                    // below and returns false.
                    Directory.CreateDirectory(directoryPath);
                }


                // These assignments run only on the success path, so a cancel or error keeps
                // whatever Installer held before.
                Installer.TargetDirectory = directoryPath;
                Installer.AppPoolMode = drpAppPoolMode.SelectedPoolMode;
                Installer.RemoteIISVersion = drpIISVersion.SelectedVersion;
                return true;
            }
            catch (Exception ex)
            {
                // Show occurred exceptions
                MessageBox.Show(this, ResHelper.GetString("Steps.ErrorFinish") + StepLabel + ": " + ex.Message, this.StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // An error is reported the same way as a user cancel, by returning false.
                return false;
            }
        }
        #endregion

        private void StepRemote_Load(object sender, EventArgs e)
        {
            
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = ResHelper.GetString("StepRemote.FolderBrowseDescription");
            // The dialog opens on the path currently typed, or near it.
            folderBrowserDialog1.SelectedPath = txtFolder.Text;
            
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only OK replaces the text; cancelling the dialog keeps the typed path.
                txtFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void drpIISVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, choosing IIS6 gives Enabled = false, so the pool mode is forced to
            // Classic; choosing IIS7 re-enables the box and keeps its current choice.
            drpAppPoolMode.Enabled = (drpIISVersion.SelectedVersion == IISVersionEnum.IIS7);
            if (!drpAppPoolMode.Enabled)
            {
                drpAppPoolMode.SelectedPoolMode = InstallationHelper.InstallerAppPoolEnum.ASPNET_Classic;
            }
        }

        public override void LoadStrings()
        {
            // Only these five controls are passed to GetString; the text box and combo boxes keep
            // their own text.
            GetString(lblInfo);
            GetString(lblFolder);
            GetString(btnBrowse);
            GetString(lblAppPool);
            GetString(lblIISVersion);
        }
    }
}
