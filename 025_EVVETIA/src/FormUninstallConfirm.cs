using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using InstallationHelper;

namespace EVVETIA
{
    /// <summary>
    /// Lists the instances whose database cannot be found before an uninstallation; the user skips them (OK),
    /// removes them anyway (Ignore) or cancels.
    /// </summary>
    public class FormUninstallConfirm : EVVETIASkinForm
    {
        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projects">Instances whose database cannot be found</param>
        public FormUninstallConfirm(List<WebProjectItem> projects)
        {
            InitializeComponent();

            Localize(this, "FormUninstall.title");
            header.Text = GetString("FormUninstall.header");
            Localize(lblMessage);
            Localize(btnSkip);
            Localize(btnIgnore);
            Localize(btnCancel);
            txtProjects.Text = string.Join("\r\n", projects.Select(p => p.Name + " (" + p.Path + ")"));
        }

        #endregion


        #region "Windows Form Designer generated code"

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtProjects = new System.Windows.Forms.TextBox();
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 90);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(426, 32);
            // 
            // txtProjects
            // 
            this.txtProjects.Location = new System.Drawing.Point(12, 126);
            this.txtProjects.Multiline = true;
            this.txtProjects.Name = "txtProjects";
            this.txtProjects.ReadOnly = true;
            this.txtProjects.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProjects.Size = new System.Drawing.Size(426, 120);
            // 
            // btnSkip
            // 
            this.btnSkip.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSkip.Location = new System.Drawing.Point(201, 258);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            // 
            // btnIgnore
            // 
            this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnIgnore.Location = new System.Drawing.Point(282, 258);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(75, 23);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(363, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            // 
            // FormUninstallConfirm
            // 
            this.AcceptButton = this.btnSkip;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 293);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtProjects);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUninstallConfirm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtProjects;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.Button btnIgnore;
        private System.Windows.Forms.Button btnCancel;

        #endregion
    }
}
