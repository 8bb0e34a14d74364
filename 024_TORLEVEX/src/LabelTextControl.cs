/*
 * Shows a caption label followed by a value label, which callers fill through InstanceValue. The
 * designer caption "Instance:" is replaced by the "InstanceLabel" resource when
 * AbstractUserControl.OnLoad calls LocalizeControls.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Instance to connect Label control
    /// </summary>
    public class LabelTextControl : AbstractUserControl
    {
        #region "Variables"

        private IContainer components;
        private Label lblName;
        private Label lblText;
        private Panel pnlInstance;

        #endregion


        #region "Properties"

        /// <summary>
        /// Value from selected instance
        /// </summary>
        public string InstanceValue
        {
            get
            {
                // Reads and writes lblText directly, so the value is whatever that label shows.
                // lblText is AutoSize, so a longer value widens the label instead of being cut
                // off.
                return lblText.Text;
            }
            set
            {
                lblText.Text = value;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Label text control constructor
        /// </summary>
        public LabelTextControl()
        {
            InitializeComponent();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Localize controls
        /// </summary>
        protected override void LocalizeControls()
        {
            base.LocalizeControls();

            // Runs from the base OnLoad, so the designer caption stays visible until the control
            // has loaded.
            Localize(lblName, "InstanceLabel");
        }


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


        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInstance = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.pnlInstance.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInstance
            // 
            this.pnlInstance.Controls.Add(this.lblName);
            this.pnlInstance.Controls.Add(this.lblText);
            this.pnlInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInstance.Location = new System.Drawing.Point(0, 0);
            this.pnlInstance.Name = "pnlInstance";
            this.pnlInstance.Size = new System.Drawing.Size(700, 28);
            this.pnlInstance.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 7);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(51, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Instance:";
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(66, 7);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(0, 13);
            this.lblText.TabIndex = 1;
            // 
            // LabelTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlInstance);
            this.Name = "LabelTextControl";
            this.Size = new System.Drawing.Size(700, 28);
            this.pnlInstance.ResumeLayout(false);
            this.pnlInstance.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
