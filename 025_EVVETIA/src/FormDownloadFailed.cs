using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVVETIA
{
    /// <summary>
    /// Shows the log of a failed download and, before applying, asks whether to continue.
    /// </summary>
    public class FormDownloadFailed : EVVETIASkinForm
    {
        #region "Properties"

        /// <summary>
        /// True when the user chose to continue.
        /// </summary>
        public bool ContinueResult
        {
            get;
            private set;
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="log">Download log</param>
        /// <param name="forApply">If true, the download ran before applying and the user may continue</param>
        public FormDownloadFailed(string log, bool forApply)
        {
            InitializeComponent();

            Localize(this);
            Localize(header);
            Localize(lblDownloadFailed, Name + (forApply ? ".lbldownloadfailedcontinue" : ".lbldownloadfailed"));
            Localize(lblLog);
            Localize(btnContinue, "general.continue");
            Localize(btnClose, forApply ? "general.cancel" : "general.close");
            btnContinue.Visible = forApply;
            txtLog.Text = log;
        }

        #endregion


        #region "Handlers"

        private void btnContinue_Click(object sender, EventArgs e)
        {
            ContinueResult = true;
            Close();
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            ContinueResult = false;
            Close();
        }

        #endregion


        #region "Windows Form Designer generated code"

        private void InitializeComponent()
        {
            this.lblDownloadFailed = new System.Windows.Forms.Label();
            this.lblLog = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDownloadFailed
            // 
            this.lblDownloadFailed.Location = new System.Drawing.Point(12, 90);
            this.lblDownloadFailed.Name = "lblDownloadFailed";
            this.lblDownloadFailed.Size = new System.Drawing.Size(476, 32);
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.Location = new System.Drawing.Point(12, 126);
            this.lblLog.Name = "lblLog";
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(12, 144);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(476, 150);
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinue.Location = new System.Drawing.Point(332, 306);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(413, 306);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormDownloadFailed
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(500, 341);
            this.Controls.Add(this.lblDownloadFailed);
            this.Controls.Add(this.lblLog);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownloadFailed";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDownloadFailed;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnClose;

        #endregion
    }
}
