namespace EVVETIA.Dialogs
{
    public partial class FormCopyProject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ProgressBar prgCopy;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.prgCopy = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // prgCopy
            // 
            this.prgCopy.Location = new System.Drawing.Point(12, 12);
            this.prgCopy.Name = "prgCopy";
            this.prgCopy.Size = new System.Drawing.Size(404, 35);
            this.prgCopy.TabIndex = 0;
            // 
            // FormCopyProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 59);
            this.Controls.Add(this.prgCopy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCopyProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCopyProject_FormClosing);
            this.Load += new System.EventHandler(this.FormCopyProject_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
