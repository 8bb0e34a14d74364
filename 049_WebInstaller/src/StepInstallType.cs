/*
 * A wizard step where the user chooses between a full and a custom installation and opts into
 * health monitoring and Windows services. The load handler hides both opt-in boxes for Windows
 * Azure projects, and LoadStrings fills every visible text from resources. FinishStep writes the
 * choices into the shared Installer state and picks the next step from NextSteps, keyed by
 * TargetLocationEnum.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using WinInstallerHelper;
using WebInstallerHelper;

namespace WebInstaller
{
    #region Installation type step

    public class StepInstallType : AbstractStep
    {
        #region Components constructor

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.RadioButton radCustomInstallation;
        private System.Windows.Forms.RadioButton radFullInstallation;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chckHealthMonitoring;
        private System.Windows.Forms.CheckBox chckWinServices;


        /// <summary>
        /// Initializes a new instance of the StepInstallType class.
        /// </summary>
        public StepInstallType()
        {
            InitializeComponent();
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Actions on finish step.
        /// </summary>
        public override bool FinishStep()
        {
            // The designer checks radFullInstallation, so a user who clicks straight through gets
            // the full installation route.
            if (radFullInstallation.Checked)
            {
                NextStep = (AbstractStep)NextSteps[TargetLocationEnum.FullInstall];
                // A full installation clears Installer.Components, so no component list stored
                // earlier stays set.
                Installer.Components = null;
            }
            else
            {
                NextStep = (AbstractStep)NextSteps[TargetLocationEnum.CustomInstall];
            }

            // Confirm health monitoring feature
            Installer.IncludeHealthMonitoring = chckHealthMonitoring.Checked;
            // Both flags are copied even when the boxes are hidden for Azure. The designer leaves
            // them unchecked and hidden boxes cannot be ticked, so both are then recorded as
            // false.
            Installer.IncludeWinServices = chckWinServices.Checked;

            // The step does no validation and so can always be left.
            return true;
        }

        /// <summary>
        /// Load strings and visibility of the step.
        /// </summary>
        public override void LoadStrings()
        {
            // The base call runs first, and then the texts specific to this step are set.
            base.LoadStrings();

            // Localization
            lblInfo.Text = ResHelper.GetString("StepInstallType.SelectInstType");
            radFullInstallation.Text = ResHelper.GetString("StepInstallType.FullInstallation");
            radCustomInstallation.Text = ResHelper.GetString("StepInstallType.CustomInstallation");
            chckHealthMonitoring.Text = ResHelper.GetString("StepInstallType.HealthMonitoring");
            chckWinServices.Text = ResHelper.GetString("StepInstallType.WindowsServices");
        }

        #endregion


        #region Overridden members

        /// <summary>
        /// Gets a step label.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepInstallType.Label");
            }
        }


        /// <summary>
        /// Gets a step description.
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepInstallType.Description");
            }
        }

        #endregion


        #region "Events"

        /// <summary>
        /// When form loads, set visibility of monitoring and windows service checkboxes according to application type.
        /// </summary>
        private void StepInstall_Load(object sender, EventArgs e)
        {
            // Do not show monitoring options for Azure project
            if (Installer.ProjectType == ProjectTypeEnum.WindowsAzure)
            {
                // Only Windows Azure hides these options. For every other project type both boxes
                // stay visible.
                chckWinServices.Visible = false;
                chckHealthMonitoring.Visible = false;
            }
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
            this.chckHealthMonitoring = new System.Windows.Forms.CheckBox();
            this.radCustomInstallation = new System.Windows.Forms.RadioButton();
            this.radFullInstallation = new System.Windows.Forms.RadioButton();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chckWinServices = new System.Windows.Forms.CheckBox();
            this.pnlStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.chckWinServices);
            this.pnlStep.Controls.Add(this.chckHealthMonitoring);
            this.pnlStep.Controls.Add(this.radCustomInstallation);
            this.pnlStep.Controls.Add(this.radFullInstallation);
            this.pnlStep.Controls.Add(this.lblInfo);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(10, 15, 10, 10);
            this.pnlStep.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.TabIndex = 2;
            // 
            // chckHealthMonitoring
            // 
            this.chckHealthMonitoring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chckHealthMonitoring.AutoSize = true;
            this.chckHealthMonitoring.Location = new System.Drawing.Point(17, 304);
            this.chckHealthMonitoring.Name = "chckHealthMonitoring";
            this.chckHealthMonitoring.Size = new System.Drawing.Size(130, 17);
            this.chckHealthMonitoring.TabIndex = 5;
            this.chckHealthMonitoring.Text = "chckHealthMonitoring";
            this.chckHealthMonitoring.UseVisualStyleBackColor = true;
            // 
            // radCustomInstallation
            // 
            this.radCustomInstallation.AutoSize = true;
            this.radCustomInstallation.Location = new System.Drawing.Point(17, 85);
            this.radCustomInstallation.Name = "radCustomInstallation";
            this.radCustomInstallation.Size = new System.Drawing.Size(112, 17);
            this.radCustomInstallation.TabIndex = 4;
            this.radCustomInstallation.Text = "Custom installation";
            this.radCustomInstallation.UseVisualStyleBackColor = true;
            // 
            // radFullInstallation
            // 
            this.radFullInstallation.AutoSize = true;
            this.radFullInstallation.Checked = true;
            this.radFullInstallation.Location = new System.Drawing.Point(17, 50);
            this.radFullInstallation.Name = "radFullInstallation";
            this.radFullInstallation.Size = new System.Drawing.Size(169, 17);
            this.radFullInstallation.TabIndex = 2;
            this.radFullInstallation.TabStop = true;
            this.radFullInstallation.Text = "Full installation (recommended)";
            this.radFullInstallation.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(14, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(353, 32);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Select instalation type:";
            // 
            // chckWinServices
            // 
            this.chckWinServices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chckWinServices.AutoSize = true;
            this.chckWinServices.Location = new System.Drawing.Point(17, 327);
            this.chckWinServices.Name = "chckWinServices";
            this.chckWinServices.Size = new System.Drawing.Size(110, 17);
            this.chckWinServices.TabIndex = 6;
            this.chckWinServices.Text = "chckWinServices";
            this.chckWinServices.UseVisualStyleBackColor = true;
            // 
            // StepInstallType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepInstallType";
            this.Load += new System.EventHandler(this.StepInstall_Load);
            this.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion
}
