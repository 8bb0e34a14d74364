/*
 * A modal confirmation dialog that shows a list of changes, one per line, in a read-only box and
 * closes with OK or Cancel through the buttons' DialogResult values, with Escape mapped to Cancel.
 * The constructor builds the controls first, then fills the change box, then applies the localized
 * texts, since both later steps write into controls that InitializeComponent creates.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Summary description for StepIISConfirm.
    /// </summary>
    public class StepIISConfirm : Form
    {
        #region "Methods"

        /// <summary>
        /// Every element of the list must be a string: the foreach casts each item, so any other
        /// element type throws InvalidCastException.
        /// </summary>
        public StepIISConfirm(ArrayList list)
        {
            InitializeComponent();
            if ((list != null) && (list.Count > 0))
            {
                foreach (string line in list)
                {
                    // Each entry ends with CRLF, so the entries "a" and "b" give "a\r\nb\r\n", one
                    // per row; with WordWrap off, long entries scroll horizontally instead of
                    // wrapping.
                    txtChanges.Text += line + "\r\n";
                }
            }
            else
            {
                // A null or empty list closes the dialog as soon as it loads; the resource strings
                // below are still applied.
                this.Load += delegate { this.Close(); };
            }

            InitResStrings();
        }


        /// <summary>
        /// Initialize resource strings.
        /// </summary>
        private void InitResStrings()
        {
            this.Text = ResHelper.GetString("stepiisconfirm.title");
            // The header is given the caption just set above, so the window title and the header
            // title always match; reordering these two lines would show the designer placeholder.
            smallHeaderControl1.SetTitle(this.Text);
            this.lblDescription.Text = ResHelper.GetString("stepiisconfirm.lblDescription");
            this.lblQuestion.Text = ResHelper.GetString("stepiisconfirm.lblQuestion");
            this.lblChanges.Text = ResHelper.GetString("stepiisconfirm.lblChanges");
            this.btnOK.Text = ResHelper.GetString("stepiisconfirm.btnok");
            this.btnCancel.Text = ResHelper.GetString("stepiisconfirm.btncancel");
            this.btnCancel.Focus();
        }

        #endregion


        #region "Control variables"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox txtChanges;
        private System.Windows.Forms.Label lblChanges;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox lblDescription;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Panel pnlContent;
        private SmallHeaderControl smallHeaderControl1;

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing is true; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepIISConfirm));
            this.txtChanges = new System.Windows.Forms.TextBox();
            this.lblChanges = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.TextBox();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.smallHeaderControl1 = new WebInstaller.SmallHeaderControl();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtChanges
            // 
            this.txtChanges.BackColor = System.Drawing.Color.White;
            this.txtChanges.Location = new System.Drawing.Point(27, 150);
            this.txtChanges.Multiline = true;
            this.txtChanges.Name = "txtChanges";
            this.txtChanges.ReadOnly = true;
            this.txtChanges.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtChanges.Size = new System.Drawing.Size(419, 68);
            this.txtChanges.TabIndex = 0;
            this.txtChanges.WordWrap = false;
            // 
            // lblChanges
            // 
            this.lblChanges.AutoSize = true;
            this.lblChanges.Location = new System.Drawing.Point(24, 134);
            this.lblChanges.Name = "lblChanges";
            this.lblChanges.Size = new System.Drawing.Size(59, 13);
            this.lblChanges.TabIndex = 2;
            this.lblChanges.Text = "lblChanges";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(136, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.White;
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDescription.Location = new System.Drawing.Point(27, 29);
            this.lblDescription.Multiline = true;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(419, 70);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "lblDescription";
            // 
            // lblQuestion
            // 
            this.lblQuestion.AutoSize = true;
            this.lblQuestion.Location = new System.Drawing.Point(24, 102);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(59, 13);
            this.lblQuestion.TabIndex = 6;
            this.lblQuestion.Text = "lblQuestion";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.lblDescription);
            this.pnlContent.Controls.Add(this.txtChanges);
            this.pnlContent.Controls.Add(this.lblQuestion);
            this.pnlContent.Controls.Add(this.lblChanges);
            this.pnlContent.Controls.Add(this.btnOK);
            this.pnlContent.Controls.Add(this.btnCancel);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 80);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(483, 279);
            this.pnlContent.TabIndex = 8;
            // 
            // smallHeaderControl1
            // 
            this.smallHeaderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.smallHeaderControl1.Location = new System.Drawing.Point(0, 0);
            this.smallHeaderControl1.Margin = new System.Windows.Forms.Padding(0);
            this.smallHeaderControl1.Name = "smallHeaderControl1";
            this.smallHeaderControl1.Size = new System.Drawing.Size(483, 80);
            this.smallHeaderControl1.TabIndex = 7;
            // 
            // StepIISConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(483, 359);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.smallHeaderControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "StepIISConfirm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StepIISConfirm";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
