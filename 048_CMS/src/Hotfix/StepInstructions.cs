/*
 * A wizard step that shows the package's additional-information file in a read-only rich text box
 * under a localized label. RunStep derives the file path with HotfixHelper from the shared
 * installer's source path. If the path lookup or the load fails, it shows a localized message plus
 * the exception text instead. RunStep and FinishStep return true in every case.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hotfix
{
    /// <summary>
    /// Step - Instructions.
    /// </summary>
    public class StepInstructions : AbstractStep
    {
        #region "Controls"

        private Panel pnlStep;
        private Label lblInstructions;
        private RichTextBox txtInstructions;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        #region "Constructor"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public StepInstructions()
        {
            InitializeComponent();

            // Replaces the designer placeholder text "lblInstructions"; LoadStrings repeats this
            // call to refresh it.
            Localize(lblInstructions);
        }

        #endregion


        #region "Abstract methods"

        /// <summary>
        /// Performs actions when finish button is clicked.
        /// </summary>
        public override bool FinishStep()
        {
            return true;
        }


        /// <summary>
        /// Loads the control resources.
        /// </summary>
        public override void LoadStrings()
        {
            Localize(lblInstructions);
        }


        /// <summary>
        /// Loads the control.
        /// </summary>
        public override bool RunStep()
        {
            try
            {
                // LoadFile with only a path expects rich text format, so a plain-text or missing
                // file throws and is handled below.
                txtInstructions.LoadFile(HotfixHelper.GetPathToAdditionalInfo(AbstractStep.HotfixInstaller.SourcePath));
            }
            catch (Exception ex)
            {
                // The failure is written into the box rather than rethrown, so the step still
                // returns true.
                txtInstructions.Text = ResHelper.GetString("stepinstructions.loadfailed") + Environment.NewLine + ex.Message;
            }

            return true;
        }

        #endregion


        #region "Other methods"

        /// <summary>
        /// Overridden Dispose method due to correct disposing of components.
        /// </summary>
        /// <param name="disposing">If true, dispose</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless container-managed parts are added, so the check avoids
            // disposing null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region "Generated"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStep = new Panel();
            this.txtInstructions = new RichTextBox();
            this.lblInstructions = new Label();
            this.pnlStep.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlStep
            //
            this.pnlStep.BackColor = Color.White;
            this.pnlStep.Controls.Add(this.txtInstructions);
            this.pnlStep.Controls.Add(this.lblInstructions);
            this.pnlStep.Dock = DockStyle.Fill;
            this.pnlStep.Location = new Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(20);
            this.pnlStep.Size = new Size(624, 301);
            this.pnlStep.TabIndex = 2;
            //
            // txtInstructions
            //
            this.txtInstructions.BackColor = SystemColors.Window;
            this.txtInstructions.Location = new Point(23, 36);
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.ReadOnly = true;
            this.txtInstructions.Size = new Size(578, 242);
            this.txtInstructions.TabIndex = 3;
            this.txtInstructions.Text = "";
            //
            // lblInstructions
            //
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new Point(23, 20);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new Size(71, 13);
            this.lblInstructions.TabIndex = 2;
            this.lblInstructions.Text = "lblInstructions";
            //
            // StepInstructions
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepInstructions";
            this.Size = new Size(624, 301);
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

    }
}
