/*
 * A wizard step for a WinForms installer that lets the user change which components an existing
 * installation has. RunStep reads the components already installed in the target directory into
 * mOldInstallation and marks them in the tree. FinishStep compares the user's selection with that
 * stored list and writes the install, keep and remove lists and three option flags to the shared
 * Installer. On load the step sets its captions, tries to read the target web.config, and checks
 * the services and performance counter state, the latter on a background worker. RunStep must run
 * before FinishStep, or the comparison is made against an empty list.
 */
using System;
using System.Text;
using System.Windows.Forms;

using WinInstallerHelper;

using CMS.Base;
using CMS.Helpers;
using CMS.IO;
using CMS.WinServiceEngine;
using System.ComponentModel;

namespace WebInstaller
{
    public class StepModify : AbstractStep
    {
        #region "Variables"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.Label lblInfo;
        private ComponentsTree elemTree;
        private System.Windows.Forms.CheckBox chkDoNotOverwritePrevious;
        private System.Windows.Forms.LinkLabel lnkDeselect;
        private System.Windows.Forms.LinkLabel lnkSelect;
        private System.Windows.Forms.CheckBox chkHealthMonitoring;
        private System.Windows.Forms.CheckBox chkWinServices;

        /// <summary>
        /// Installed component list captured by RunStep. It stays empty until then, and FinishStep
        /// compares the new selection against it.
        /// </summary>
        private string mOldInstallation = "";

        #endregion


        #region "Constructors"

        public StepModify()
            : base()
        {
            InitializeComponent();
        }

        #endregion


        #region "Properties"

        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepModify.Label");
            }
        }


        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepModify.Description");
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Turns the tree selection into the installer's work lists and copies the option
        /// checkboxes. It always returns true, so this step never blocks moving on.
        /// </summary>
        public override bool FinishStep()
        {
            string newCompList = this.elemTree.GetSelectedComponents();
            string currCompList = this.Installer.InstallerHelper.GetListOfModules();
            // API examples is taken out of the module list so that it does not count toward the
            // containment check below.
            currCompList = InstallerHelper.RemoveComponent("mod_apiexamples", currCompList);
            
            // Handle API Examples
            bool apiExamplesAscendant = InstallerHelper.Contains(currCompList, newCompList);
            if (apiExamplesAscendant)
            {
                // Select API Examples module as its a descendant
                if (!InstallerHelper.Contains("mod_apiexamples", newCompList))
                {
                    // Appended with a leading semicolon because component lists are
                    // semicolon-separated strings, as the fixed list in lnkDeselect_LinkClicked
                    // shows.
                    newCompList += ";mod_apiexamples";
                }
            }
            else
            {
                // Do not select API Examples as it's not a descendant
                newCompList = InstallerHelper.RemoveComponent("mod_apiexamples", newCompList);
            }
            
            string targetDirectory = "";
            string newComponents = "";
            string removedComponents = "";

            // Splits old against new into three outputs. The first output is stored as the
            // components to leave untouched, not as a directory.
            InstallerHelper.GetItemsToInstallAndRemove(mOldInstallation, newCompList, ref targetDirectory, ref newComponents, ref removedComponents);
            this.Installer.ComponentsToInstall = newComponents;
            this.Installer.ComponentsDoNotTouch = targetDirectory;
            this.Installer.ComponentsToRemove = removedComponents;

            // Flags are read when the step finishes. Whatever the checkboxes show at that moment,
            // including values set by the load-time checks, is what the installer gets.
            this.Installer.DoNotOverwriteInstallation = chkDoNotOverwritePrevious.Checked;
            this.Installer.IncludeHealthMonitoring = chkHealthMonitoring.Checked;
            this.Installer.IncludeWinServices = chkWinServices.Checked;

            return true;
        }

        public override bool RunStep()
        {
            //Load all components + selection
            if (this.Installer.InstallerHelper == null)
            {
                // Later calls all go through the helper, so the step fails fast instead of
                // throwing a null reference deeper in.
                throw new Exception("InstallerHelper not initialized!");
            }

            mOldInstallation = this.Installer.InstallerHelper.GetInstalledComponents(this.Installer.TargetDirectory);

            // The tree needs the helper before the select and deselect calls below. Everything
            // installable is cleared first so that only the installed components end up selected.
            elemTree.InstallerHelper = this.Installer.InstallerHelper;

            // Deselect all
            this.elemTree.DeselectComponents(this.Installer.InstallerHelper.GetComponentsToInstall(), "", false);

            // Select installed components only
            this.elemTree.SelectComponents(mOldInstallation, "", true);

            return true;
        }


        /// <summary>
        /// Resets the tree to a fixed minimal set of five components rather than to an empty
        /// selection.
        /// </summary>
        private void lnkDeselect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Deselect all
            this.elemTree.DeselectComponents(this.elemTree.GetAllComponents(), "", null);

            // Select website only
            this.elemTree.SelectComponents("core;db;templ_BlankSite;ui_english;spell_english", "", null);
        }


        private void lnkSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Select all
            this.elemTree.SelectComponents(this.elemTree.GetAllComponents(), "", null);
        }


        private void StepModify_Load(object sender, EventArgs e)
        {
            this.chkDoNotOverwritePrevious.Text = ResHelper.GetString("StepModify.DoNotOvervritePrevious");
            this.lnkDeselect.Text = ResHelper.GetString("StepModify.DeselectAll");
            this.lnkSelect.Text = ResHelper.GetString("StepModify.SelectAll");
            chkHealthMonitoring.Text = ResHelper.GetString("StepInstallType.HealthMonitoring");
            chkWinServices.Text = ResHelper.GetString("StepInstallType.WindowsServices");

            // If the web.config cannot be read, the service and monitoring checks are skipped and
            // both checkboxes keep their designer defaults: unchecked and enabled.
            if (this.InitEnvironment())
            {
                // Set win services checkbox
                SetWinServicesCheckBox();

                // Get health Monitoring
                BackgroundWorker monitoringCategoryWorker = new BackgroundWorker();
                monitoringCategoryWorker.DoWork += GetHealthMonitoringCategory;
                monitoringCategoryWorker.RunWorkerCompleted += ((s, args) =>
                {
                    // The completion handler runs on the UI thread because the worker was started
                    // from it, so the checkbox can be set here directly.
                    chkHealthMonitoring.Checked = (bool)args.Result;
                    chkHealthMonitoring.Enabled = true;
                });
                // The checkbox is disabled while the check runs, so the user cannot change a value
                // that the result would then overwrite.
                chkHealthMonitoring.Enabled = false;
                monitoringCategoryWorker.RunWorkerAsync();
            }

            switch (this.Installer.ProjectType)
            {
                // For Azure projects both options are hidden, but their Checked values are still
                // passed on by FinishStep.
                case ProjectTypeEnum.WindowsAzure:
                    // Hide Windows services and  Health Monitoring for Windows azure
                    chkWinServices.Visible = false;
                    chkHealthMonitoring.Visible = false;
                    break;
            }
        }


        private void chkDoNotOverwritePrevious_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkDoNotOverwritePrevious.Checked)
            {
                if (MessageBox.Show(this, ResHelper.GetString("StepModify.OverwriteConfirmation"), ResHelper.GetString("StepModify.Overwrite"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Re-checking raises CheckedChanged again, but with Checked true, so the
                    // prompt does not repeat.
                    chkDoNotOverwritePrevious.Checked = true;
                }
            }
        }


        /// <summary>
        /// Points the CMS runtime at the target site by setting its physical path and the name and
        /// GUID read from web.config. A missing GUID becomes Guid.Empty, and any exception returns
        /// false.
        /// </summary>
        bool InitEnvironment()
        {
            try
            {
                string webConfig = DirectoryHelper.CombinePath(this.Installer.TargetDirectory, this.Installer.TargetWebConfigFile);
                WebConfigManager configManager = new WebConfigManager();
                configManager.LoadConfig(webConfig);

                SystemContext.WebApplicationPhysicalPath = this.Installer.TargetDirectory;

                SystemHelper.SetApplicationName(ValidationHelper.GetString(configManager.GetSettingsElement("CMSApplicationName"), null));
                SystemHelper.SetApplicatioGuid(ValidationHelper.GetGuid(configManager.GetSettingsElement("CMSApplicationGuid"), Guid.Empty));
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// The result is true only when both performance categories exist. Any exception reports
        /// false instead of failing the worker.
        /// </summary>
        private void GetHealthMonitoringCategory(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = HealthMonitoringManager.PerformanceCategoryExists(HealthMonitoringManager.GeneralCategoryName)
                            && HealthMonitoringManager.PerformanceCategoryExists(HealthMonitoringManager.SitesCategoryName);
            }
            catch
            {
                e.Result = false;
            }
        }


        /// <summary>
        /// Any exception is swallowed, leaving the checkbox in its current state.
        /// </summary>
        private void SetWinServicesCheckBox()
        {
            try
            {
                chkWinServices.Checked = ServiceManager.ServicesInstalled();
            }
            catch
            { 
                // User has not enough permissions - leave it unchecked
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region "Component Designer generated code"

        /// <summary>
        /// Designer layout. The do-not-overwrite box starts checked, and the placeholder captions
        /// are replaced in StepModify_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStep = new System.Windows.Forms.Panel();
            this.chkWinServices = new System.Windows.Forms.CheckBox();
            this.chkHealthMonitoring = new System.Windows.Forms.CheckBox();
            this.lnkDeselect = new System.Windows.Forms.LinkLabel();
            this.lnkSelect = new System.Windows.Forms.LinkLabel();
            this.chkDoNotOverwritePrevious = new System.Windows.Forms.CheckBox();
            this.elemTree = new ComponentsTree();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.chkWinServices);
            this.pnlStep.Controls.Add(this.chkHealthMonitoring);
            this.pnlStep.Controls.Add(this.lnkDeselect);
            this.pnlStep.Controls.Add(this.lnkSelect);
            this.pnlStep.Controls.Add(this.chkDoNotOverwritePrevious);
            this.pnlStep.Controls.Add(this.elemTree);
            this.pnlStep.Controls.Add(this.lblInfo);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.TabIndex = 0;
            // 
            // chkWinServices
            // 
            this.chkWinServices.AutoSize = true;
            this.chkWinServices.Location = new System.Drawing.Point(16, 279);
            this.chkWinServices.Name = "chkWinServices";
            this.chkWinServices.Size = new System.Drawing.Size(104, 17);
            this.chkWinServices.TabIndex = 9;
            this.chkWinServices.Text = "chkWinServices";
            this.chkWinServices.UseVisualStyleBackColor = true;
            // 
            // chkHealthMonitoring
            // 
            this.chkHealthMonitoring.AutoSize = true;
            this.chkHealthMonitoring.Location = new System.Drawing.Point(16, 256);
            this.chkHealthMonitoring.Name = "chkHealthMonitoring";
            this.chkHealthMonitoring.Size = new System.Drawing.Size(124, 17);
            this.chkHealthMonitoring.TabIndex = 8;
            this.chkHealthMonitoring.Text = "chkHealthMonitoring";
            this.chkHealthMonitoring.UseVisualStyleBackColor = true;
            // 
            // lnkDeselect
            // 
            this.lnkDeselect.AutoSize = true;
            this.lnkDeselect.Location = new System.Drawing.Point(544, 15);
            this.lnkDeselect.Name = "lnkDeselect";
            this.lnkDeselect.Size = new System.Drawing.Size(62, 13);
            this.lnkDeselect.TabIndex = 7;
            this.lnkDeselect.TabStop = true;
            this.lnkDeselect.Text = "Deselect all";
            this.lnkDeselect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeselect_LinkClicked);
            // 
            // lnkSelect
            // 
            this.lnkSelect.AutoSize = true;
            this.lnkSelect.Location = new System.Drawing.Point(488, 15);
            this.lnkSelect.Name = "lnkSelect";
            this.lnkSelect.Size = new System.Drawing.Size(50, 13);
            this.lnkSelect.TabIndex = 6;
            this.lnkSelect.TabStop = true;
            this.lnkSelect.Text = "Select all";
            this.lnkSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelect_LinkClicked);
            // 
            // chkDoNotOverwritePrevious
            // 
            this.chkDoNotOverwritePrevious.AutoSize = true;
            this.chkDoNotOverwritePrevious.Checked = true;
            this.chkDoNotOverwritePrevious.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDoNotOverwritePrevious.Location = new System.Drawing.Point(16, 233);
            this.chkDoNotOverwritePrevious.Name = "chkDoNotOverwritePrevious";
            this.chkDoNotOverwritePrevious.Size = new System.Drawing.Size(161, 17);
            this.chkDoNotOverwritePrevious.TabIndex = 5;
            this.chkDoNotOverwritePrevious.Text = "chkDoNotOverwritePrevious";
            this.chkDoNotOverwritePrevious.UseVisualStyleBackColor = true;
            this.chkDoNotOverwritePrevious.CheckedChanged += new System.EventHandler(this.chkDoNotOverwritePrevious_CheckedChanged);
            // 
            // elemTree
            // 
            this.elemTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.elemTree.InstallerHelper = null;
            this.elemTree.Location = new System.Drawing.Point(16, 47);
            this.elemTree.Name = "elemTree";
            this.elemTree.Size = new System.Drawing.Size(590, 180);
            this.elemTree.TabIndex = 4;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(13, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(353, 32);
            this.lblInfo.TabIndex = 3;
            this.lblInfo.Text = "Modify components:";
            // 
            // StepModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepModify";
            this.Size = new System.Drawing.Size(596, 359);
            this.Load += new System.EventHandler(this.StepModify_Load);
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
