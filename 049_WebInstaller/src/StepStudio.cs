/*
 * Lets the user choose a target folder for a project install and checks it when the step finishes.
 * The path comes from the text box, which the browse dialog can fill. FinishStep asks before using
 * a non-empty folder or creating a missing one, and only then stores the path in
 * Installer.TargetDirectory. The page title and description vary with Installer.Version.
 */
using System;
using System.Windows.Forms;

using CMS.IO;

namespace WebInstaller
{
    /// <summary>
    /// Represents step in installer for installing Kentico CMS project.
    /// </summary>
    public partial class StepStudio : AbstractStep
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepStudio()
        {
            InitializeComponent();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Checks form for errors.
        /// </summary>
        /// <returns>Returns true if check is without error.</returns>        
        public override bool FinishStep()
        {
            // Every exit path re-enables the Next button, whether the step succeeds, the user
            // declines, or an exception occurs, so the wizard never stays locked.
            try
            {
                // Finish step
                string dir = txtFolder.Text.Trim();
                // Check folder
                if (Directory.Exists(dir))
                {
                    // A folder with any file or subfolder counts as non-empty; the check looks
                    // only at the top level.
                    DirectoryInfo dirInfo = DirectoryInfo.New(dir);

                    FileInfo[] files = dirInfo.GetFiles();
                    DirectoryInfo[] subdirs = dirInfo.GetDirectories();
                    if ((files.Length > 0) || (subdirs.Length > 0))
                    {
                        // Answering No keeps the user on this step with the folder untouched, and
                        // TargetDirectory keeps its old value.
                        if (MessageBox.Show(this, ResHelper.GetString("StepStudio.OverwriteDirectory"), StepLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            MainForm.ButtonNext.Enabled = true;
                            return false;
                        }
                    }
                }
                else
                {
                    // A missing folder is created only after the user agrees; declining returns
                    // false without creating anything.
                    if (MessageBox.Show(this, ResHelper.GetString("StepStudio.CreateDirectory"), StepLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        MainForm.ButtonNext.Enabled = true;
                        return false;
                    }

                    // Failures such as an invalid path or denied access raise an exception, which
                    // the catch below reports as a step error.
                    Directory.CreateDirectory(dir);
                }

                // Save setting
                Installer.TargetDirectory = dir;

                // TargetDirectory is set only here, after the folder is known to exist and the
                // user has agreed to use it.
                MainForm.ButtonNext.Enabled = true;
                return true;
            }
            catch (Exception ex)
            {
                // Display error
                MessageBox.Show(this, ResHelper.GetString("Steps.ErrorFinish") + StepLabel + ": " + ex.Message, StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Enable Next button
                MainForm.ButtonNext.Enabled = true;

                // The exception message is appended to the generic step-error text, so the user
                // sees the exact cause.
                return false;
            }
        }
        #endregion

        #region "Methods override"



        /// <summary>
        /// Step label. Displayed like step title in Installer.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                // VS2010 and VS2010Azure share one label; VS2008 has its own, and any other
                // version gets the default text.
                if ((this.Installer.Version == VersionEnum.VS2010) || (this.Installer.Version == VersionEnum.VS2010Azure))
                {
                    return ResHelper.GetString("StepStudio.Label2010");
                }
                else if (this.Installer.Version == VersionEnum.VS2008)
                {
                    return ResHelper.GetString("StepStudio.Label2008");
                }
                else
                {
                    return ResHelper.GetString("StepStudio.Label");
                }
            }
        }

        /// <summary>
        /// Step description. Displayed like step description in Installer.
        /// </summary>
        public override string StepDescription
        {
            get
            {
                if ((this.Installer.Version == VersionEnum.VS2010) || (this.Installer.Version == VersionEnum.VS2010Azure))
                {
                    return ResHelper.GetString("StepStudio.Description2010");
                }
                else if (this.Installer.Version == VersionEnum.VS2008)
                {
                    return ResHelper.GetString("StepStudio.Description2008");
                }
                else
                {
                    return ResHelper.GetString("StepStudio.Description");
                }
            }
        }
        #endregion

        /// <summary>
        /// Load control.
        /// </summary>
        private void StepStudio_Load(object sender, EventArgs e)
        {
            // Localization
            lblInfo.Text = ResHelper.GetString("StepStudio.lblInfo");
            lblFolder.Text = ResHelper.GetString("StepStudio.lblFolder");
            btnBrowse.Text = ResHelper.GetString("StepStudio.btnBrowse");
            
        }

        /// <summary>
        /// Browse button clicked.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Browse directory
            folderBrowserDialog1.Description = ResHelper.GetString("StepStudio.FolderBrowseDescription");
            // The dialog opens at the folder currently typed in the box. The box changes only when
            // the user confirms with OK.
            folderBrowserDialog1.SelectedPath = txtFolder.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }


    }

}
