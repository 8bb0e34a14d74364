/*
 * Draws the blue header strip with a left and a right background image, a title label and a
 * one-pixel dark line along the bottom. The designer sets a fixed title, which LocalizeControls
 * replaces.
 */
using System.Windows.Forms.VisualStyles;
using CMS.SettingsProvider;

using InstallationHelper;

using TORLEVEX;

using Properties = TORLEVEX.Properties;

namespace WinFormsFramework
{
    /// <summary>
    /// Sized 900 by 80; the right image panel docks right and the delimiter docks to the bottom.
    /// </summary>
    public class HeaderControl : AbstractUserControl
    {
        #region "Variables"

        private System.Windows.Forms.Panel pnlHeader;
        protected System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlHeaderRight;
        private System.Windows.Forms.Panel pnlDelimiter;
        private System.ComponentModel.IContainer components;

        #endregion


        #region "Methods"

        public HeaderControl()
        {            
            InitializeComponent();
        }

        protected override void LocalizeControls()
        {
            base.LocalizeControls();

            // Runs after the base localization, so the title shown is the localized name and not
            // the designer text.
            this.lblTitle.Text = SystemHelper.GetWinAppName(ResHelper.GetString("Name"));
        }
        #endregion
        
        #region "Generated code"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"


        /// <summary>
        /// Layout is suspended while the child panels are added, then resumed in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlHeaderRight = new System.Windows.Forms.Panel();
            this.pnlDelimiter = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(93)))), ((int)(((byte)(148)))));
            this.pnlHeader.BackgroundImage = Properties.Resources.header_left;
            this.pnlHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.pnlHeaderRight);
            this.pnlHeader.Controls.Add(this.pnlDelimiter);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(900, 80);
            this.pnlHeader.TabIndex = 0;
            //
            // lblTitle
            //
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(89, 29);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(196, 18);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Kentico Service Manager";
            //
            // pnlHeaderRight
            //
            this.pnlHeaderRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(93)))), ((int)(((byte)(148)))));
            this.pnlHeaderRight.BackgroundImage = Properties.Resources.header_right;
            this.pnlHeaderRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHeaderRight.Location = new System.Drawing.Point(585, 0);
            this.pnlHeaderRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeaderRight.Name = "pnlHeaderRight";
            this.pnlHeaderRight.Size = new System.Drawing.Size(315, 79);
            this.pnlHeaderRight.TabIndex = 4;
            //
            // pnlDelimiter 
            // 
            this.pnlDelimiter.BackColor = System.Drawing.Color.FromArgb(0, 19, 55);
            this.pnlDelimiter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDelimiter.Location = new System.Drawing.Point(0, 79);
            this.pnlDelimiter.Name = "pnlDelimiter";
            this.pnlDelimiter.Size = new System.Drawing.Size(900, 1);
            this.pnlDelimiter.TabIndex = 5;
            //
            // HeaderControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHeader);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HeaderControl";
            this.Size = new System.Drawing.Size(900, 80);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}
