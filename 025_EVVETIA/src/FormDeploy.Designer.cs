namespace EVVETIA
{
    partial class FormDeploy
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbAzureServices = new System.Windows.Forms.GroupBox();
            this.cbSavePasswords = new System.Windows.Forms.CheckBox();
            this.rbUseExistingService = new System.Windows.Forms.RadioButton();
            this.rbCreateNewService = new System.Windows.Forms.RadioButton();
            this.btnDeleteProfile = new System.Windows.Forms.Button();
            this.btnSaveProfile = new System.Windows.Forms.Button();
            this.tbNewProfile = new System.Windows.Forms.TextBox();
            this.cbProfiles = new System.Windows.Forms.ComboBox();
            this.lblAzureProfile = new System.Windows.Forms.Label();
            this.lblProfile = new System.Windows.Forms.Label();
            this.lblAzureService = new System.Windows.Forms.Label();
            this.gbSubscriptionSettings = new System.Windows.Forms.GroupBox();
            this.lblCertificateThumbprint = new System.Windows.Forms.Label();
            this.tbThumbprint = new System.Windows.Forms.TextBox();
            this.lblSubscriptionID = new System.Windows.Forms.Label();
            this.tbSubscriptionID = new System.Windows.Forms.TextBox();
            this.gbSqlAzure = new System.Windows.Forms.GroupBox();
            this.tbSQLPassConfirm = new System.Windows.Forms.TextBox();
            this.lblSQLPassConfirm = new System.Windows.Forms.Label();
            this.tbSqlDatabaseName = new System.Windows.Forms.TextBox();
            this.lblSqlDatabaseName = new System.Windows.Forms.Label();
            this.lblSqlServerName = new System.Windows.Forms.Label();
            this.lblSqlLogin = new System.Windows.Forms.Label();
            this.lblSqlPassword = new System.Windows.Forms.Label();
            this.tbSqlServerName = new System.Windows.Forms.TextBox();
            this.tbSqlLogin = new System.Windows.Forms.TextBox();
            this.tbSqlPassword = new System.Windows.Forms.TextBox();
            this.gbAzureServiceSettings = new System.Windows.Forms.GroupBox();
            this.cbDataCenters = new System.Windows.Forms.ComboBox();
            this.lblHostedServiceName = new System.Windows.Forms.Label();
            this.tbServiceName = new System.Windows.Forms.TextBox();
            this.lblStorageName = new System.Windows.Forms.Label();
            this.tbStorageName = new System.Windows.Forms.TextBox();
            this.lblDataCenterLocation = new System.Windows.Forms.Label();
            this.lblStorageAccessKey = new System.Windows.Forms.Label();
            this.rbStaging = new System.Windows.Forms.RadioButton();
            this.rbProduction = new System.Windows.Forms.RadioButton();
            this.lblEnvironment = new System.Windows.Forms.Label();
            this.tbStorageAccessKey = new System.Windows.Forms.TextBox();
            this.gbRemoteDesktop = new System.Windows.Forms.GroupBox();
            this.tbRDConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblRDConfirmPassword = new System.Windows.Forms.Label();
            this.tbRDCertificatePassword = new System.Windows.Forms.TextBox();
            this.lblRDCertificatePassword = new System.Windows.Forms.Label();
            this.fdRDCertificate = new System.Windows.Forms.OpenFileDialog();
            this.lblRDCertificate = new System.Windows.Forms.Label();
            this.btnRDCertificate = new System.Windows.Forms.Button();
            this.tbRDCertificatePath = new System.Windows.Forms.TextBox();
            this.lblRDPassword = new System.Windows.Forms.Label();
            this.lblRDLogin = new System.Windows.Forms.Label();
            this.tbRDPassword = new System.Windows.Forms.TextBox();
            this.tbRDLogin = new System.Windows.Forms.TextBox();
            this.cbRemoteDesktopEnabled = new System.Windows.Forms.CheckBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.gbAzureServices.SuspendLayout();
            this.gbSubscriptionSettings.SuspendLayout();
            this.gbSqlAzure.SuspendLayout();
            this.gbAzureServiceSettings.SuspendLayout();
            this.gbRemoteDesktop.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.gbAzureServices);
            this.panel1.Controls.Add(this.gbSubscriptionSettings);
            this.panel1.Controls.Add(this.gbSqlAzure);
            this.panel1.Controls.Add(this.gbAzureServiceSettings);
            this.panel1.Controls.Add(this.gbRemoteDesktop);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(925, 378);
            this.panel1.TabIndex = 4;
            // 
            // gbAzureServices
            // 
            this.gbAzureServices.Controls.Add(this.cbSavePasswords);
            this.gbAzureServices.Controls.Add(this.rbUseExistingService);
            this.gbAzureServices.Controls.Add(this.rbCreateNewService);
            this.gbAzureServices.Controls.Add(this.btnDeleteProfile);
            this.gbAzureServices.Controls.Add(this.btnSaveProfile);
            this.gbAzureServices.Controls.Add(this.tbNewProfile);
            this.gbAzureServices.Controls.Add(this.cbProfiles);
            this.gbAzureServices.Controls.Add(this.lblAzureProfile);
            this.gbAzureServices.Controls.Add(this.lblProfile);
            this.gbAzureServices.Controls.Add(this.lblAzureService);
            this.gbAzureServices.Location = new System.Drawing.Point(11, 6);
            this.gbAzureServices.Name = "gbAzureServices";
            this.gbAzureServices.Size = new System.Drawing.Size(445, 126);
            this.gbAzureServices.TabIndex = 1;
            this.gbAzureServices.TabStop = false;
            this.gbAzureServices.Text = "gbAzureServices";
            // 
            // cbSavePasswords
            // 
            this.cbSavePasswords.AutoSize = true;
            this.cbSavePasswords.Location = new System.Drawing.Point(7, 98);
            this.cbSavePasswords.Name = "cbSavePasswords";
            this.cbSavePasswords.Size = new System.Drawing.Size(114, 17);
            this.cbSavePasswords.TabIndex = 8;
            this.cbSavePasswords.Text = "cbSavePasswords";
            this.cbSavePasswords.UseVisualStyleBackColor = true;
            // 
            // rbUseExistingService
            // 
            this.rbUseExistingService.AutoSize = true;
            this.rbUseExistingService.Checked = true;
            this.rbUseExistingService.Location = new System.Drawing.Point(298, 20);
            this.rbUseExistingService.Name = "rbUseExistingService";
            this.rbUseExistingService.Size = new System.Drawing.Size(125, 17);
            this.rbUseExistingService.TabIndex = 4;
            this.rbUseExistingService.TabStop = true;
            this.rbUseExistingService.Text = "rbUseExistingService";
            this.rbUseExistingService.UseVisualStyleBackColor = true;
            // 
            // rbCreateNewService
            // 
            this.rbCreateNewService.AutoSize = true;
            this.rbCreateNewService.Location = new System.Drawing.Point(157, 20);
            this.rbCreateNewService.Name = "rbCreateNewService";
            this.rbCreateNewService.Size = new System.Drawing.Size(123, 17);
            this.rbCreateNewService.TabIndex = 3;
            this.rbCreateNewService.Text = "rbCreateNewService";
            this.rbCreateNewService.UseVisualStyleBackColor = true;
            // 
            // btnDeleteProfile
            // 
            this.btnDeleteProfile.Location = new System.Drawing.Point(387, 71);
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.Size = new System.Drawing.Size(50, 21);
            this.btnDeleteProfile.TabIndex = 10;
            this.btnDeleteProfile.Text = "btnDeleteProfile";
            this.btnDeleteProfile.UseVisualStyleBackColor = true;
            this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
            // 
            // btnSaveProfile
            // 
            this.btnSaveProfile.Location = new System.Drawing.Point(387, 46);
            this.btnSaveProfile.Name = "btnSaveProfile";
            this.btnSaveProfile.Size = new System.Drawing.Size(50, 21);
            this.btnSaveProfile.TabIndex = 9;
            this.btnSaveProfile.Text = "btnSaveProfile";
            this.btnSaveProfile.UseVisualStyleBackColor = true;
            this.btnSaveProfile.Click += new System.EventHandler(this.btnSaveProfile_Click);
            // 
            // tbNewProfile
            // 
            this.tbNewProfile.Location = new System.Drawing.Point(156, 72);
            this.tbNewProfile.Name = "tbNewProfile";
            this.tbNewProfile.Size = new System.Drawing.Size(225, 20);
            this.tbNewProfile.TabIndex = 7;
            // 
            // cbProfiles
            // 
            this.cbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfiles.FormattingEnabled = true;
            this.cbProfiles.Items.AddRange(new object[] {
            "(Create new profile...)"});
            this.cbProfiles.Location = new System.Drawing.Point(156, 46);
            this.cbProfiles.Name = "cbProfiles";
            this.cbProfiles.Size = new System.Drawing.Size(225, 21);
            this.cbProfiles.TabIndex = 6;
            // 
            // lblAzureProfile
            // 
            this.lblAzureProfile.AutoSize = true;
            this.lblAzureProfile.Location = new System.Drawing.Point(5, 74);
            this.lblAzureProfile.Name = "lblAzureProfile";
            this.lblAzureProfile.Size = new System.Drawing.Size(73, 13);
            this.lblAzureProfile.TabIndex = 105;
            this.lblAzureProfile.Text = "lblAzureProfile";
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Location = new System.Drawing.Point(5, 48);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(46, 13);
            this.lblProfile.TabIndex = 5;
            this.lblProfile.Text = "lblProfile";
            // 
            // lblAzureService
            // 
            this.lblAzureService.AutoSize = true;
            this.lblAzureService.Location = new System.Drawing.Point(5, 22);
            this.lblAzureService.Name = "lblAzureService";
            this.lblAzureService.Size = new System.Drawing.Size(80, 13);
            this.lblAzureService.TabIndex = 2;
            this.lblAzureService.Text = "lblAzureService";
            // 
            // gbSubscriptionSettings
            // 
            this.gbSubscriptionSettings.Controls.Add(this.lblCertificateThumbprint);
            this.gbSubscriptionSettings.Controls.Add(this.tbThumbprint);
            this.gbSubscriptionSettings.Controls.Add(this.lblSubscriptionID);
            this.gbSubscriptionSettings.Controls.Add(this.tbSubscriptionID);
            this.gbSubscriptionSettings.Location = new System.Drawing.Point(11, 139);
            this.gbSubscriptionSettings.Name = "gbSubscriptionSettings";
            this.gbSubscriptionSettings.Size = new System.Drawing.Size(445, 75);
            this.gbSubscriptionSettings.TabIndex = 11;
            this.gbSubscriptionSettings.TabStop = false;
            this.gbSubscriptionSettings.Text = "gbSubscriptionSettings";
            // 
            // lblCertificateThumbprint
            // 
            this.lblCertificateThumbprint.AutoSize = true;
            this.lblCertificateThumbprint.Location = new System.Drawing.Point(5, 48);
            this.lblCertificateThumbprint.Name = "lblCertificateThumbprint";
            this.lblCertificateThumbprint.Size = new System.Drawing.Size(117, 13);
            this.lblCertificateThumbprint.TabIndex = 104;
            this.lblCertificateThumbprint.Text = "lblCertificateThumbprint";
            // 
            // tbThumbprint
            // 
            this.tbThumbprint.Location = new System.Drawing.Point(156, 45);
            this.tbThumbprint.Name = "tbThumbprint";
            this.tbThumbprint.Size = new System.Drawing.Size(282, 20);
            this.tbThumbprint.TabIndex = 12;
            // 
            // lblSubscriptionID
            // 
            this.lblSubscriptionID.AutoSize = true;
            this.lblSubscriptionID.Location = new System.Drawing.Point(5, 22);
            this.lblSubscriptionID.Name = "lblSubscriptionID";
            this.lblSubscriptionID.Size = new System.Drawing.Size(86, 13);
            this.lblSubscriptionID.TabIndex = 103;
            this.lblSubscriptionID.Text = "lblSubscriptionID";
            // 
            // tbSubscriptionID
            // 
            this.tbSubscriptionID.Location = new System.Drawing.Point(156, 19);
            this.tbSubscriptionID.Name = "tbSubscriptionID";
            this.tbSubscriptionID.Size = new System.Drawing.Size(282, 20);
            this.tbSubscriptionID.TabIndex = 11;
            // 
            // gbSqlAzure
            // 
            this.gbSqlAzure.Controls.Add(this.tbSQLPassConfirm);
            this.gbSqlAzure.Controls.Add(this.lblSQLPassConfirm);
            this.gbSqlAzure.Controls.Add(this.tbSqlDatabaseName);
            this.gbSqlAzure.Controls.Add(this.lblSqlDatabaseName);
            this.gbSqlAzure.Controls.Add(this.lblSqlServerName);
            this.gbSqlAzure.Controls.Add(this.lblSqlLogin);
            this.gbSqlAzure.Controls.Add(this.lblSqlPassword);
            this.gbSqlAzure.Controls.Add(this.tbSqlServerName);
            this.gbSqlAzure.Controls.Add(this.tbSqlLogin);
            this.gbSqlAzure.Controls.Add(this.tbSqlPassword);
            this.gbSqlAzure.Location = new System.Drawing.Point(467, 6);
            this.gbSqlAzure.Name = "gbSqlAzure";
            this.gbSqlAzure.Size = new System.Drawing.Size(445, 153);
            this.gbSqlAzure.TabIndex = 24;
            this.gbSqlAzure.TabStop = false;
            this.gbSqlAzure.Text = "gbSqlAzure";
            // 
            // tbSQLPassConfirm
            // 
            this.tbSQLPassConfirm.Location = new System.Drawing.Point(157, 97);
            this.tbSQLPassConfirm.Name = "tbSQLPassConfirm";
            this.tbSQLPassConfirm.PasswordChar = '*';
            this.tbSQLPassConfirm.Size = new System.Drawing.Size(282, 20);
            this.tbSQLPassConfirm.TabIndex = 31;
            // 
            // lblSQLPassConfirm
            // 
            this.lblSQLPassConfirm.AutoSize = true;
            this.lblSQLPassConfirm.Location = new System.Drawing.Point(6, 100);
            this.lblSQLPassConfirm.Name = "lblSQLPassConfirm";
            this.lblSQLPassConfirm.Size = new System.Drawing.Size(96, 13);
            this.lblSQLPassConfirm.TabIndex = 30;
            this.lblSQLPassConfirm.Text = "lblSQLPassConfirm";
            // 
            // tbSqlDatabaseName
            // 
            this.tbSqlDatabaseName.Location = new System.Drawing.Point(157, 123);
            this.tbSqlDatabaseName.Name = "tbSqlDatabaseName";
            this.tbSqlDatabaseName.Size = new System.Drawing.Size(282, 20);
            this.tbSqlDatabaseName.TabIndex = 33;
            // 
            // lblSqlDatabaseName
            // 
            this.lblSqlDatabaseName.AutoSize = true;
            this.lblSqlDatabaseName.Location = new System.Drawing.Point(6, 126);
            this.lblSqlDatabaseName.Name = "lblSqlDatabaseName";
            this.lblSqlDatabaseName.Size = new System.Drawing.Size(106, 13);
            this.lblSqlDatabaseName.TabIndex = 32;
            this.lblSqlDatabaseName.Text = "lblSqlDatabaseName";
            // 
            // lblSqlServerName
            // 
            this.lblSqlServerName.AutoSize = true;
            this.lblSqlServerName.Location = new System.Drawing.Point(6, 22);
            this.lblSqlServerName.Name = "lblSqlServerName";
            this.lblSqlServerName.Size = new System.Drawing.Size(91, 13);
            this.lblSqlServerName.TabIndex = 24;
            this.lblSqlServerName.Text = "lblSqlServerName";
            // 
            // lblSqlLogin
            // 
            this.lblSqlLogin.AutoSize = true;
            this.lblSqlLogin.Location = new System.Drawing.Point(6, 48);
            this.lblSqlLogin.Name = "lblSqlLogin";
            this.lblSqlLogin.Size = new System.Drawing.Size(58, 13);
            this.lblSqlLogin.TabIndex = 26;
            this.lblSqlLogin.Text = "lblSqlLogin";
            // 
            // lblSqlPassword
            // 
            this.lblSqlPassword.AutoSize = true;
            this.lblSqlPassword.Location = new System.Drawing.Point(6, 74);
            this.lblSqlPassword.Name = "lblSqlPassword";
            this.lblSqlPassword.Size = new System.Drawing.Size(78, 13);
            this.lblSqlPassword.TabIndex = 28;
            this.lblSqlPassword.Text = "lblSqlPassword";
            // 
            // tbSqlServerName
            // 
            this.tbSqlServerName.Location = new System.Drawing.Point(157, 19);
            this.tbSqlServerName.Name = "tbSqlServerName";
            this.tbSqlServerName.Size = new System.Drawing.Size(282, 20);
            this.tbSqlServerName.TabIndex = 25;
            // 
            // tbSqlLogin
            // 
            this.tbSqlLogin.Location = new System.Drawing.Point(157, 45);
            this.tbSqlLogin.Name = "tbSqlLogin";
            this.tbSqlLogin.Size = new System.Drawing.Size(282, 20);
            this.tbSqlLogin.TabIndex = 27;
            // 
            // tbSqlPassword
            // 
            this.tbSqlPassword.Location = new System.Drawing.Point(157, 71);
            this.tbSqlPassword.Name = "tbSqlPassword";
            this.tbSqlPassword.PasswordChar = '*';
            this.tbSqlPassword.Size = new System.Drawing.Size(282, 20);
            this.tbSqlPassword.TabIndex = 29;
            // 
            // gbAzureServiceSettings
            // 
            this.gbAzureServiceSettings.Controls.Add(this.cbDataCenters);
            this.gbAzureServiceSettings.Controls.Add(this.lblHostedServiceName);
            this.gbAzureServiceSettings.Controls.Add(this.tbServiceName);
            this.gbAzureServiceSettings.Controls.Add(this.lblStorageName);
            this.gbAzureServiceSettings.Controls.Add(this.tbStorageName);
            this.gbAzureServiceSettings.Controls.Add(this.lblDataCenterLocation);
            this.gbAzureServiceSettings.Controls.Add(this.lblStorageAccessKey);
            this.gbAzureServiceSettings.Controls.Add(this.rbStaging);
            this.gbAzureServiceSettings.Controls.Add(this.rbProduction);
            this.gbAzureServiceSettings.Controls.Add(this.lblEnvironment);
            this.gbAzureServiceSettings.Controls.Add(this.tbStorageAccessKey);
            this.gbAzureServiceSettings.Location = new System.Drawing.Point(11, 220);
            this.gbAzureServiceSettings.Name = "gbAzureServiceSettings";
            this.gbAzureServiceSettings.Size = new System.Drawing.Size(445, 146);
            this.gbAzureServiceSettings.TabIndex = 13;
            this.gbAzureServiceSettings.TabStop = false;
            this.gbAzureServiceSettings.Text = "gbAzureServiceSettings";
            // 
            // cbDataCenters
            // 
            this.cbDataCenters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataCenters.FormattingEnabled = true;
            this.cbDataCenters.Location = new System.Drawing.Point(157, 15);
            this.cbDataCenters.Name = "cbDataCenters";
            this.cbDataCenters.Size = new System.Drawing.Size(282, 21);
            this.cbDataCenters.TabIndex = 14;
            // 
            // lblHostedServiceName
            // 
            this.lblHostedServiceName.AutoSize = true;
            this.lblHostedServiceName.Location = new System.Drawing.Point(7, 46);
            this.lblHostedServiceName.Name = "lblHostedServiceName";
            this.lblHostedServiceName.Size = new System.Drawing.Size(115, 13);
            this.lblHostedServiceName.TabIndex = 15;
            this.lblHostedServiceName.Text = "lblHostedServiceName";
            // 
            // tbServiceName
            // 
            this.tbServiceName.Location = new System.Drawing.Point(157, 43);
            this.tbServiceName.MaxLength = 24;
            this.tbServiceName.Name = "tbServiceName";
            this.tbServiceName.Size = new System.Drawing.Size(282, 20);
            this.tbServiceName.TabIndex = 16;
            // 
            // lblStorageName
            // 
            this.lblStorageName.AutoSize = true;
            this.lblStorageName.Location = new System.Drawing.Point(6, 72);
            this.lblStorageName.Name = "lblStorageName";
            this.lblStorageName.Size = new System.Drawing.Size(82, 13);
            this.lblStorageName.TabIndex = 17;
            this.lblStorageName.Text = "lblStorageName";
            // 
            // tbStorageName
            // 
            this.tbStorageName.Location = new System.Drawing.Point(157, 69);
            this.tbStorageName.MaxLength = 24;
            this.tbStorageName.Name = "tbStorageName";
            this.tbStorageName.Size = new System.Drawing.Size(282, 20);
            this.tbStorageName.TabIndex = 18;
            // 
            // lblDataCenterLocation
            // 
            this.lblDataCenterLocation.AutoSize = true;
            this.lblDataCenterLocation.Location = new System.Drawing.Point(6, 20);
            this.lblDataCenterLocation.Name = "lblDataCenterLocation";
            this.lblDataCenterLocation.Size = new System.Drawing.Size(112, 13);
            this.lblDataCenterLocation.TabIndex = 13;
            this.lblDataCenterLocation.Text = "lblDataCenterLocation";
            // 
            // lblStorageAccessKey
            // 
            this.lblStorageAccessKey.AutoSize = true;
            this.lblStorageAccessKey.Location = new System.Drawing.Point(6, 98);
            this.lblStorageAccessKey.Name = "lblStorageAccessKey";
            this.lblStorageAccessKey.Size = new System.Drawing.Size(107, 13);
            this.lblStorageAccessKey.TabIndex = 19;
            this.lblStorageAccessKey.Text = "lblStorageAccessKey";
            // 
            // rbStaging
            // 
            this.rbStaging.AutoSize = true;
            this.rbStaging.Location = new System.Drawing.Point(298, 120);
            this.rbStaging.Name = "rbStaging";
            this.rbStaging.Size = new System.Drawing.Size(70, 17);
            this.rbStaging.TabIndex = 23;
            this.rbStaging.Text = "rbStaging";
            this.rbStaging.UseVisualStyleBackColor = true;
            // 
            // rbProduction
            // 
            this.rbProduction.AutoSize = true;
            this.rbProduction.Checked = true;
            this.rbProduction.Location = new System.Drawing.Point(157, 120);
            this.rbProduction.Name = "rbProduction";
            this.rbProduction.Size = new System.Drawing.Size(85, 17);
            this.rbProduction.TabIndex = 22;
            this.rbProduction.TabStop = true;
            this.rbProduction.Text = "rbProduction";
            this.rbProduction.UseVisualStyleBackColor = true;
            // 
            // lblEnvironment
            // 
            this.lblEnvironment.AutoSize = true;
            this.lblEnvironment.Location = new System.Drawing.Point(6, 122);
            this.lblEnvironment.Name = "lblEnvironment";
            this.lblEnvironment.Size = new System.Drawing.Size(76, 13);
            this.lblEnvironment.TabIndex = 21;
            this.lblEnvironment.Text = "lblEnvironment";
            // 
            // tbStorageAccessKey
            // 
            this.tbStorageAccessKey.Location = new System.Drawing.Point(157, 95);
            this.tbStorageAccessKey.Name = "tbStorageAccessKey";
            this.tbStorageAccessKey.Size = new System.Drawing.Size(282, 20);
            this.tbStorageAccessKey.TabIndex = 20;
            // 
            // gbRemoteDesktop
            // 
            this.gbRemoteDesktop.Controls.Add(this.tbRDConfirmPassword);
            this.gbRemoteDesktop.Controls.Add(this.lblRDConfirmPassword);
            this.gbRemoteDesktop.Controls.Add(this.lblRDPassword);
            this.gbRemoteDesktop.Controls.Add(this.lblRDLogin);
            this.gbRemoteDesktop.Controls.Add(this.tbRDPassword);
            this.gbRemoteDesktop.Controls.Add(this.tbRDLogin);
            this.gbRemoteDesktop.Controls.Add(this.cbRemoteDesktopEnabled);
            this.gbRemoteDesktop.Controls.Add(this.tbRDCertificatePassword);
            this.gbRemoteDesktop.Controls.Add(this.lblRDCertificatePassword);
            this.gbRemoteDesktop.Controls.Add(this.lblRDCertificate);
            this.gbRemoteDesktop.Controls.Add(this.btnRDCertificate);
            this.gbRemoteDesktop.Controls.Add(this.tbRDCertificatePath);
            this.gbRemoteDesktop.Location = new System.Drawing.Point(467, 165);
            this.gbRemoteDesktop.Name = "gbRemoteDesktop";
            this.gbRemoteDesktop.Size = new System.Drawing.Size(445, 191);
            this.gbRemoteDesktop.TabIndex = 34;
            this.gbRemoteDesktop.TabStop = false;
            this.gbRemoteDesktop.Text = "gbRemoteDesktop";
            // 
            // fdRDCertificate
            // 
            this.fdRDCertificate.Title = "Select a certificate for remote desktop.";
            this.fdRDCertificate.Filter = "PFX Files|*.pfx";
            // 
            // tbRDConfirmPassword
            // 
            this.tbRDConfirmPassword.Enabled = false;
            this.tbRDConfirmPassword.Location = new System.Drawing.Point(157, 107);
            this.tbRDConfirmPassword.MaxLength = 128;
            this.tbRDConfirmPassword.Name = "tbRDConfirmPassword";
            this.tbRDConfirmPassword.PasswordChar = '*';
            this.tbRDConfirmPassword.Size = new System.Drawing.Size(282, 20);
            this.tbRDConfirmPassword.TabIndex = 40;
            // 
            // lblRDConfirmPassword
            // 
            this.lblRDConfirmPassword.AutoSize = true;
            this.lblRDConfirmPassword.Location = new System.Drawing.Point(6, 110);
            this.lblRDConfirmPassword.Name = "lblRDConfirmPassword";
            this.lblRDConfirmPassword.Size = new System.Drawing.Size(114, 13);
            this.lblRDConfirmPassword.TabIndex = 39;
            this.lblRDConfirmPassword.Text = "lblRDConfirmPassword";
            // 
            // lblRDCertificate
            // 
            this.lblRDCertificate.AutoSize = true;
            this.lblRDCertificate.Location = new System.Drawing.Point(6, 136);
            this.lblRDCertificate.Name = "lblRDCertificate";
            this.lblRDCertificate.Size = new System.Drawing.Size(114, 13);
            this.lblRDCertificate.TabIndex = 43;
            this.lblRDCertificate.Text = "lblRDCertificate";
            // 
            // lblRDCertificatePassword
            // 
            this.lblRDCertificatePassword.AutoSize = true;
            this.lblRDCertificatePassword.Location = new System.Drawing.Point(6, 162);
            this.lblRDCertificatePassword.Name = "lblRDCertificatePassword";
            this.lblRDCertificatePassword.Size = new System.Drawing.Size(114, 13);
            this.lblRDCertificatePassword.TabIndex = 41;
            this.lblRDCertificatePassword.Text = "lblRDCertificatePassword";
            // 
            // btnRDCertificate
            // 
            this.btnRDCertificate.Enabled = false;
            this.btnRDCertificate.AutoSize = true;
            this.btnRDCertificate.Location = new System.Drawing.Point(157, 135);
            this.btnRDCertificate.Name = "btnRDCertificate";
            this.btnRDCertificate.Size = new System.Drawing.Size(114, 20);
            this.btnRDCertificate.TabIndex = 43;
            this.btnRDCertificate.Text = "btnRDCertificate";
            this.btnRDCertificate.UseVisualStyleBackColor = true;
            this.btnRDCertificate.Click += new System.EventHandler(this.btnRDCertificate_Click);
            // 
            // tbRDCertificatePath
            // 
            this.tbRDCertificatePath.Enabled = false;
            this.tbRDCertificatePath.AutoSize = true;
            this.tbRDCertificatePath.Location = new System.Drawing.Point(275, 136);
            this.tbRDCertificatePath.Name = "tbRDCertificatePath";
            this.tbRDCertificatePath.Size = new System.Drawing.Size(164, 20);
            this.tbRDCertificatePath.TabIndex = 43;
            // 
            // tbRDCertificatePassword
            // 
            this.tbRDCertificatePassword.Enabled = false;
            this.tbRDCertificatePassword.AutoSize = true;
            this.tbRDCertificatePassword.Location = new System.Drawing.Point(157, 162);
            this.tbRDCertificatePassword.Name = "tbRDCertificatePassword";
            this.tbRDCertificatePassword.PasswordChar = '*';
            this.tbRDCertificatePassword.Size = new System.Drawing.Size(282, 20);
            this.tbRDCertificatePassword.TabIndex = 44;
            // 
            // lblRDPassword
            // 
            this.lblRDPassword.AutoSize = true;
            this.lblRDPassword.Location = new System.Drawing.Point(6, 84);
            this.lblRDPassword.Name = "lblRDPassword";
            this.lblRDPassword.Size = new System.Drawing.Size(79, 13);
            this.lblRDPassword.TabIndex = 37;
            this.lblRDPassword.Text = "lblRDPassword";
            // 
            // lblRDLogin
            // 
            this.lblRDLogin.AutoSize = true;
            this.lblRDLogin.Location = new System.Drawing.Point(6, 58);
            this.lblRDLogin.Name = "lblRDLogin";
            this.lblRDLogin.Size = new System.Drawing.Size(59, 13);
            this.lblRDLogin.TabIndex = 35;
            this.lblRDLogin.Text = "lblRDLogin";
            // 
            // tbRDPassword
            // 
            this.tbRDPassword.Enabled = false;
            this.tbRDPassword.Location = new System.Drawing.Point(157, 81);
            this.tbRDPassword.MaxLength = 128;
            this.tbRDPassword.Name = "tbRDPassword";
            this.tbRDPassword.PasswordChar = '*';
            this.tbRDPassword.Size = new System.Drawing.Size(282, 20);
            this.tbRDPassword.TabIndex = 38;
            // 
            // tbRDLogin
            // 
            this.tbRDLogin.Enabled = false;
            this.tbRDLogin.Location = new System.Drawing.Point(157, 55);
            this.tbRDLogin.Name = "tbRDLogin";
            this.tbRDLogin.Size = new System.Drawing.Size(282, 20);
            this.tbRDLogin.TabIndex = 36;
            // 
            // cbRemoteDesktopEnabled
            // 
            this.cbRemoteDesktopEnabled.AutoSize = true;
            this.cbRemoteDesktopEnabled.Location = new System.Drawing.Point(9, 26);
            this.cbRemoteDesktopEnabled.Name = "cbRemoteDesktopEnabled";
            this.cbRemoteDesktopEnabled.Size = new System.Drawing.Size(154, 17);
            this.cbRemoteDesktopEnabled.TabIndex = 34;
            this.cbRemoteDesktopEnabled.Text = "cbRemoteDesktopEnabled";
            this.cbRemoteDesktopEnabled.UseVisualStyleBackColor = true;
            this.cbRemoteDesktopEnabled.CheckedChanged += new System.EventHandler(this.cbRemoteDesktopEnabled_CheckedChanged);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 457);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(925, 52);
            this.pnlFooter.TabIndex = 43;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(831, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(738, 13);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.TabIndex = 43;
            this.btnOK.Text = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Location = new System.Drawing.Point(25, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 79);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "grpCheck";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(20, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(85, 17);
            this.radioButton1.TabIndex = 1001;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(20, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(85, 17);
            this.radioButton2.TabIndex = 1000;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Location = new System.Drawing.Point(25, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(427, 80);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "grpNewUpgradeHotfix";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(20, 44);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(85, 17);
            this.radioButton3.TabIndex = 1002;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(20, 20);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(85, 17);
            this.radioButton4.TabIndex = 1005;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // ttToolTip
            // 
            this.ttToolTip.AutoPopDelay = 10000;
            this.ttToolTip.InitialDelay = 500;
            this.ttToolTip.ReshowDelay = 100;
            // 
            // FormDeploy
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(925, 509);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeploy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormDeploy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDeploy_FormClosing);
            this.Controls.SetChildIndex(this.pnlFooter, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.gbAzureServices.ResumeLayout(false);
            this.gbAzureServices.PerformLayout();
            this.gbSubscriptionSettings.ResumeLayout(false);
            this.gbSubscriptionSettings.PerformLayout();
            this.gbSqlAzure.ResumeLayout(false);
            this.gbSqlAzure.PerformLayout();
            this.gbAzureServiceSettings.ResumeLayout(false);
            this.gbAzureServiceSettings.PerformLayout();
            this.gbRemoteDesktop.ResumeLayout(false);
            this.gbRemoteDesktop.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label lblSqlPassword;
        private System.Windows.Forms.Label lblSqlLogin;
        private System.Windows.Forms.Label lblSqlServerName;
        private System.Windows.Forms.Label lblCertificateThumbprint;
        private System.Windows.Forms.Label lblSubscriptionID;
        private System.Windows.Forms.Label lblStorageAccessKey;
        private System.Windows.Forms.Label lblStorageName;
        private System.Windows.Forms.Label lblHostedServiceName;
        internal System.Windows.Forms.TextBox tbServiceName;
        internal System.Windows.Forms.TextBox tbSqlPassword;
        internal System.Windows.Forms.TextBox tbSqlLogin;
        internal System.Windows.Forms.TextBox tbSqlServerName;
        internal System.Windows.Forms.TextBox tbThumbprint;
        internal System.Windows.Forms.TextBox tbSubscriptionID;
        internal System.Windows.Forms.TextBox tbStorageAccessKey;
        internal System.Windows.Forms.TextBox tbStorageName;
        private System.Windows.Forms.RadioButton rbStaging;
        private System.Windows.Forms.Label lblEnvironment;
        internal System.Windows.Forms.RadioButton rbProduction;
        private System.Windows.Forms.GroupBox gbRemoteDesktop;
        private System.Windows.Forms.Label lblRDPassword;
        private System.Windows.Forms.Label lblRDLogin;
        internal System.Windows.Forms.TextBox tbRDPassword;
        internal System.Windows.Forms.TextBox tbRDLogin;
        internal System.Windows.Forms.CheckBox cbRemoteDesktopEnabled;
        private System.Windows.Forms.GroupBox gbSqlAzure;
        private System.Windows.Forms.GroupBox gbAzureServiceSettings;
        private System.Windows.Forms.ToolTip ttToolTip;
        private System.Windows.Forms.TextBox tbRDConfirmPassword;
        private System.Windows.Forms.Label lblRDConfirmPassword;
        internal System.Windows.Forms.TextBox tbRDCertificatePassword;
        internal System.Windows.Forms.TextBox tbRDCertificatePath;
        private System.Windows.Forms.Label lblRDCertificatePassword;
        private System.Windows.Forms.OpenFileDialog fdRDCertificate;
        private System.Windows.Forms.Label lblRDCertificate;
        private System.Windows.Forms.Button btnRDCertificate;
        private System.Windows.Forms.GroupBox gbAzureServices;
        private System.Windows.Forms.RadioButton rbUseExistingService;
        internal System.Windows.Forms.RadioButton rbCreateNewService;
        private System.Windows.Forms.Button btnDeleteProfile;
        private System.Windows.Forms.Button btnSaveProfile;
        private System.Windows.Forms.TextBox tbNewProfile;
        private System.Windows.Forms.ComboBox cbProfiles;
        private System.Windows.Forms.Label lblAzureProfile;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.Label lblAzureService;
        private System.Windows.Forms.GroupBox gbSubscriptionSettings;
        internal System.Windows.Forms.TextBox tbSqlDatabaseName;
        private System.Windows.Forms.Label lblSqlDatabaseName;
        private System.Windows.Forms.Label lblDataCenterLocation;
        private System.Windows.Forms.CheckBox cbSavePasswords;
        internal System.Windows.Forms.ComboBox cbDataCenters;
        private System.Windows.Forms.TextBox tbSQLPassConfirm;
        private System.Windows.Forms.Label lblSQLPassConfirm;
    }
}
