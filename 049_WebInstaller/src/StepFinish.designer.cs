namespace WebInstaller
{
    partial class StepFinish
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStep = new System.Windows.Forms.Panel();
            this.pnlNote = new System.Windows.Forms.Panel();
            this.pnlAzureGuide = new System.Windows.Forms.Panel();
            this.lnkAzureGuide = new System.Windows.Forms.LinkLabel();
            this.imgAzureGuide = new System.Windows.Forms.PictureBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlTutorial = new System.Windows.Forms.Panel();
            this.lnkTutorial = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkWebSite = new System.Windows.Forms.LinkLabel();
            this.lblWebSite = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlStep.SuspendLayout();
            this.pnlNote.SuspendLayout();
            this.pnlAzureGuide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAzureGuide)).BeginInit();
            this.pnlTutorial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.White;
            this.pnlStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep.Controls.Add(this.pnlNote);
            this.pnlStep.Controls.Add(this.pnlTutorial);
            this.pnlStep.Controls.Add(this.panel1);
            this.pnlStep.Controls.Add(this.lblLocation);
            this.pnlStep.Controls.Add(this.lblInfo);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Padding = new System.Windows.Forms.Padding(10, 15, 10, 10);
            this.pnlStep.Size = new System.Drawing.Size(596, 359);
            this.pnlStep.TabIndex = 1;
            // 
            // pnlNote
            // 
            this.pnlNote.Controls.Add(this.pnlAzureGuide);
            this.pnlNote.Controls.Add(this.lblNote);
            this.pnlNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNote.Location = new System.Drawing.Point(10, 145);
            this.pnlNote.Name = "pnlNote";
            this.pnlNote.Size = new System.Drawing.Size(574, 77);
            this.pnlNote.TabIndex = 7;
            this.pnlNote.Visible = false;
            // 
            // pnlAzureGuide
            // 
            this.pnlAzureGuide.Controls.Add(this.lnkAzureGuide);
            this.pnlAzureGuide.Controls.Add(this.imgAzureGuide);
            this.pnlAzureGuide.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAzureGuide.Location = new System.Drawing.Point(0, 0);
            this.pnlAzureGuide.Name = "pnlAzureGuide";
            this.pnlAzureGuide.Size = new System.Drawing.Size(574, 30);
            this.pnlAzureGuide.TabIndex = 7;
            this.pnlAzureGuide.Visible = false;
            // 
            // lnkAzureGuide
            // 
            this.lnkAzureGuide.AutoSize = true;
            this.lnkAzureGuide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkAzureGuide.Dock = System.Windows.Forms.DockStyle.Left;
            this.lnkAzureGuide.Location = new System.Drawing.Point(15, 0);
            this.lnkAzureGuide.Name = "lnkAzureGuide";
            this.lnkAzureGuide.Size = new System.Drawing.Size(29, 13);
            this.lnkAzureGuide.TabIndex = 5;
            this.lnkAzureGuide.TabStop = true;
            this.lnkAzureGuide.Text = "URL";
            this.lnkAzureGuide.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAzureGuide_LinkClicked);
            // 
            // imgAzureGuide
            // 
            this.imgAzureGuide.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgAzureGuide.Image = global::WebInstaller.Properties.Resources.pdf_icon;
            this.imgAzureGuide.Location = new System.Drawing.Point(0, 0);
            this.imgAzureGuide.Name = "imgAzureGuide";
            this.imgAzureGuide.Size = new System.Drawing.Size(15, 30);
            this.imgAzureGuide.TabIndex = 7;
            this.imgAzureGuide.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.Location = new System.Drawing.Point(0, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(574, 77);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "Note";
            // 
            // pnlTutorial
            // 
            this.pnlTutorial.Controls.Add(this.lnkTutorial);
            this.pnlTutorial.Controls.Add(this.pictureBox1);
            this.pnlTutorial.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTutorial.Location = new System.Drawing.Point(10, 115);
            this.pnlTutorial.Name = "pnlTutorial";
            this.pnlTutorial.Size = new System.Drawing.Size(574, 30);
            this.pnlTutorial.TabIndex = 6;
            // 
            // lnkTutorial
            // 
            this.lnkTutorial.AutoSize = true;
            this.lnkTutorial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkTutorial.Dock = System.Windows.Forms.DockStyle.Left;
            this.lnkTutorial.Location = new System.Drawing.Point(15, 0);
            this.lnkTutorial.Name = "lnkTutorial";
            this.lnkTutorial.Size = new System.Drawing.Size(29, 13);
            this.lnkTutorial.TabIndex = 5;
            this.lnkTutorial.TabStop = true;
            this.lnkTutorial.Text = "URL";
            this.lnkTutorial.Click += new System.EventHandler(this.lnkTutorial_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::WebInstaller.Properties.Resources.pdf_icon;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 30);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lnkWebSite);
            this.panel1.Controls.Add(this.lblWebSite);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(574, 35);
            this.panel1.TabIndex = 5;
            // 
            // lnkWebSite
            // 
            this.lnkWebSite.AutoSize = true;
            this.lnkWebSite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkWebSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.lnkWebSite.Location = new System.Drawing.Point(93, 0);
            this.lnkWebSite.Name = "lnkWebSite";
            this.lnkWebSite.Size = new System.Drawing.Size(29, 13);
            this.lnkWebSite.TabIndex = 5;
            this.lnkWebSite.TabStop = true;
            this.lnkWebSite.Text = "URL";
            this.lnkWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebSite_LinkClicked);
            // 
            // lblWebSite
            // 
            this.lblWebSite.AutoSize = true;
            this.lblWebSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblWebSite.Location = new System.Drawing.Point(0, 0);
            this.lblWebSite.Name = "lblWebSite";
            this.lblWebSite.Size = new System.Drawing.Size(93, 13);
            this.lblWebSite.TabIndex = 4;
            this.lblWebSite.Text = "Open the web site";
            // 
            // lblLocation
            // 
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocation.Location = new System.Drawing.Point(10, 48);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(574, 32);
            this.lblLocation.TabIndex = 2;
            this.lblLocation.Text = "<target folder/FTP address>";
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(10, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(574, 33);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "The web site has been successfully installed to the following location:";
            // 
            // StepFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep);
            this.Name = "StepFinish";
            this.Size = new System.Drawing.Size(596, 359);
            this.Load += new System.EventHandler(this.StepFinish_Load);
            this.pnlStep.ResumeLayout(false);
            this.pnlNote.ResumeLayout(false);
            this.pnlAzureGuide.ResumeLayout(false);
            this.pnlAzureGuide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAzureGuide)).EndInit();
            this.pnlTutorial.ResumeLayout(false);
            this.pnlTutorial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblWebSite;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel lnkWebSite;
        private System.Windows.Forms.Panel pnlTutorial;
        private System.Windows.Forms.LinkLabel lnkTutorial;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel pnlAzureGuide;
        private System.Windows.Forms.LinkLabel lnkAzureGuide;
        private System.Windows.Forms.PictureBox imgAzureGuide;
    }
}
