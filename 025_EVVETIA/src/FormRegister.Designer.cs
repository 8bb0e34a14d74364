using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EVVETIA
{
	public class FormRegister : EVVETIASkinForm
	{
		private global::InstallationHelper.WebProjectItem ProjItem;

		public FormRegister(global::InstallationHelper.WebProjectList pl, Guid currentItem)
		{
			this.InitializeComponent();
			this.ProjectList = pl;
			this.Localize(this.header);
			this.Localize(this.btnCancel, "General.Cancel");
			this.Localize(this.btnOK, "General.OK");
			this.Localize(this.btnBrowse);
			this.Localize(this.lblAddress);
			this.Localize(this.lblPath);
			this.Localize(this.lblName);
			this.Localize(this.lblShowList);
			this.Localize(this);
			this.ProjItem = this.ProjectList.SelectItem(currentItem);
			bool isUpdate = this.ProjItem != null;
			this.LoadItem(this.ProjItem);
			if (isUpdate)
			{
				this.header.Text = this.GetString(this.Name + ".headerupdate", new object[0]);
				this.Text = this.GetString(this.Name + ".titleupdate", new object[0]);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string txtNameTemp = this.txtName.Text.Trim();
			if (string.IsNullOrEmpty(txtNameTemp))
			{
				MessageBox.Show(this, this.GetString("FormRegister.NameIsEmpty", new object[0]), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = DialogResult.None;
				return;
			}
			string txtURLTemp = this.txtURL.Text.Trim();
			if (string.IsNullOrEmpty(txtURLTemp))
			{
				MessageBox.Show(this, this.GetString("FormRegister.UrlIsEmpty", new object[0]), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = DialogResult.None;
				return;
			}
			if (!txtURLTemp.StartsWith("http://", StringComparison.Ordinal) && !txtURLTemp.StartsWith("https://", StringComparison.Ordinal))
			{
				MessageBox.Show(this, this.GetString("FormRegister.httporhttpsprotocolrequired", new object[0]), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = DialogResult.None;
				return;
			}
			string txtPathTemp = this.txtPath.Text.Trim();
			if (!global::System.IO.Directory.Exists(txtPathTemp))
			{
				MessageBox.Show(this, this.GetString("FormRegister.PathDoesNotExist", new object[0]), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = DialogResult.None;
				return;
			}
			global::InstallationHelper.WebProjectInfo webProject = new global::InstallationHelper.WebProjectInfo(txtPathTemp);
			if (!webProject.CheckKenticoInstallation())
			{
				MessageBox.Show(this, this.GetString("FormRegister.NotKenticoInstallation", new object[0]), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = DialogResult.None;
				return;
			}
			if (webProject.Version < LowestSupportedVersion || webProject.Version > HighestSupportedVersion)
			{
				MessageBox.Show(this, this.GetString("FormRegister.notsupportedversion", new object[] { webProject.Version.MainVersion }), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = DialogResult.None;
				return;
			}
			if (this.ProjItem == null)
			{
				this.ProjectList.AddItem(Guid.NewGuid(), txtURLTemp, txtNameTemp, webProject.Version.MainVersion, DateTime.Now, webProject.SolutionPath, webProject.Version.Hotfix, this.chkShowList.Checked, (string)null, (Func<global::System.Collections.Generic.IEnumerable<string>>)null);
				return;
			}
			this.ProjectList.UpdateItem(this.ProjItem.GUID, txtURLTemp, txtNameTemp, webProject.Version.MainVersion, this.ProjItem.Registered, webProject.SolutionPath, webProject.Version.Hotfix, this.chkShowList.Checked);
		}

		private void LoadItem(global::InstallationHelper.WebProjectItem pi)
		{
			if (pi != null)
			{
				this.txtName.Text = pi.Name;
				this.txtPath.Text = pi.Path;
				this.txtURL.Text = pi.URL;
				this.chkShowList.Checked = pi.ShowList;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (global::WinAppFoundation.IISManager iis = new global::WinAppFoundation.IISManager(null))
			{
				string iisPath = iis.IISDirectory;
				if (string.IsNullOrEmpty(this.dlgBrowse.SelectedPath) && global::System.IO.Directory.Exists(iisPath))
				{
					this.dlgBrowse.SelectedPath = iisPath;
				}
			}
			if (this.dlgBrowse.ShowDialog(this) == DialogResult.OK)
			{
				this.txtPath.Text = this.dlgBrowse.SelectedPath;
				if (string.IsNullOrEmpty(this.txtName.Text))
				{
					try
					{
						this.txtName.Text = global::System.IO.Path.GetFileName(this.txtPath.Text);
					}
					catch
					{
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormRegister));
			this.dlgBrowse = new global::System.Windows.Forms.FolderBrowserDialog();
			this.panel1 = new Panel();
			this.lblShowList = new Label();
			this.chkShowList = new CheckBox();
			this.txtURL = new TextBox();
			this.txtName = new TextBox();
			this.lblPath = new Label();
			this.lblAddress = new Label();
			this.lblName = new Label();
			this.btnBrowse = new Button();
			this.txtPath = new TextBox();
			this.pnlFooter = new Panel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.panel1.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// header
			// 
			this.header.Size = new global::System.Drawing.Size(550, 80);
			// 
			// dlgBrowse
			// 
			this.dlgBrowse.RootFolder = Environment.SpecialFolder.MyComputer;
			this.dlgBrowse.ShowNewFolderButton = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = global::System.Drawing.Color.White;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lblShowList);
			this.panel1.Controls.Add(this.chkShowList);
			this.panel1.Controls.Add(this.txtURL);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.lblPath);
			this.panel1.Controls.Add(this.lblAddress);
			this.panel1.Controls.Add(this.lblName);
			this.panel1.Controls.Add(this.btnBrowse);
			this.panel1.Controls.Add(this.txtPath);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new global::System.Drawing.Point(0, 80);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(550, 194);
			this.panel1.TabIndex = 11;
			// 
			// lblShowList
			// 
			this.lblShowList.AutoSize = true;
			this.lblShowList.Location = new global::System.Drawing.Point(162, 120);
			this.lblShowList.Name = "lblShowList";
			this.lblShowList.Size = new global::System.Drawing.Size(60, 13);
			this.lblShowList.TabIndex = 19;
			this.lblShowList.Text = "lblShowList";
			// 
			// chkShowList
			// 
			this.chkShowList.AutoSize = true;
			this.chkShowList.Location = new global::System.Drawing.Point(141, 120);
			this.chkShowList.Name = "chkShowList";
			this.chkShowList.Size = new global::System.Drawing.Size(15, 14);
			this.chkShowList.TabIndex = 18;
			this.chkShowList.UseVisualStyleBackColor = true;
			// 
			// txtURL
			// 
			this.txtURL.Location = new global::System.Drawing.Point(141, 67);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new global::System.Drawing.Size(276, 20);
			this.txtURL.TabIndex = 12;
			this.txtURL.Text = "http://";
			// 
			// txtName
			// 
			this.txtName.Location = new global::System.Drawing.Point(141, 41);
			this.txtName.Name = "txtName";
			this.txtName.Size = new global::System.Drawing.Size(276, 20);
			this.txtName.TabIndex = 11;
			// 
			// lblPath
			// 
			this.lblPath.AutoSize = true;
			this.lblPath.Location = new global::System.Drawing.Point(58, 96);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new global::System.Drawing.Size(39, 13);
			this.lblPath.TabIndex = 17;
			this.lblPath.Text = "lblPath";
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new global::System.Drawing.Point(58, 70);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new global::System.Drawing.Size(55, 13);
			this.lblAddress.TabIndex = 16;
			this.lblAddress.Text = "lblAddress";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new global::System.Drawing.Point(58, 44);
			this.lblName.Name = "lblName";
			this.lblName.Size = new global::System.Drawing.Size(45, 13);
			this.lblName.TabIndex = 15;
			this.lblName.Text = "lblName";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new global::System.Drawing.Point(423, 91);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new global::System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 14;
			this.btnBrowse.Text = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			// 
			// txtPath
			// 
			this.txtPath.Location = new global::System.Drawing.Point(141, 93);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new global::System.Drawing.Size(276, 20);
			this.txtPath.TabIndex = 13;
			// 
			// pnlFooter
			// 
			this.pnlFooter.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background;
			this.pnlFooter.Controls.Add(this.btnOK);
			this.pnlFooter.Controls.Add(this.btnCancel);
			this.pnlFooter.Dock = DockStyle.Bottom;
			this.pnlFooter.Location = new global::System.Drawing.Point(0, 274);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new global::System.Drawing.Size(550, 52);
			this.pnlFooter.TabIndex = 12;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new global::System.Drawing.Point(360, 13);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new global::System.Drawing.Size(75, 27);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new global::System.Drawing.Point(451, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new global::System.Drawing.Size(75, 27);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormRegister
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new global::System.Drawing.Size(550, 326);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlFooter);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRegister";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "FormRegister";
			this.Controls.SetChildIndex(this.header, 0);
			this.Controls.SetChildIndex(this.pnlFooter, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlFooter.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.FolderBrowserDialog dlgBrowse;

		private Panel panel1;

		private TextBox txtURL;

		private TextBox txtName;

		private Label lblPath;

		private Label lblAddress;

		private Label lblName;

		private Button btnBrowse;

		private TextBox txtPath;

		private Panel pnlFooter;

		private Button btnOK;

		private Button btnCancel;

		private Label lblShowList;

		private CheckBox chkShowList;
	}
}
