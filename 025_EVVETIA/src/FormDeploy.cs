using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

using EVVETIA.Classes;

namespace EVVETIA
{
    /// <summary>
    /// Form for additional Kentico Azure settings.
    /// </summary>
    public partial class FormDeploy : EVVETIASkinForm
    {
        #region "Variables"

        private const string XML_FILE_PATH = @".\profiles.xml";
        /// <summary>
        /// Relative path, so it resolves against the process's current directory at each read or
        /// write, not against the executable's folder.
        /// </summary>
        private bool valid = true;
        private List<AzureDeployProfile> profiles = new List<AzureDeployProfile>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Indicates whether a new service is to be created.
        /// </summary>
        private bool IsNewAccount
        {
            get
            {
                return rbCreateNewService.Checked;
            }
        }

        /// <summary>
        /// Text of the default item of the profiles combo box.
        /// </summary>
        private string DefaultProfilesValue
        {
            get
            {
                return GetString("FormDeploy.cbProfiles.DefaultValue");
            }
        }

        /// <summary>
        /// Default data center location.
        /// </summary>
        private string DefaultDataCenterValue
        {
            get
            {
                // Must equal one of the entries in FillInDataCenterCombobox. Otherwise the
                // selection is not set, and saving reads SelectedItem.
                return "East US";
            }
        }

        /// <summary>
        /// Indicates whether the default (new profile) item is selected.
        /// </summary>
        private bool IsNewProfile
        {
            get
            {
                // Compares display text against the localized default, so it throws when nothing
                // is selected.
                if (cbProfiles.SelectedItem.ToString() == DefaultProfilesValue)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormDeploy()
        {
            InitializeComponent();
            Localize(this);
            Localize(header);
            Localize(lblHostedServiceName);
            Localize(lblStorageName);
            Localize(lblStorageAccessKey);
            Localize(lblSubscriptionID);
            Localize(lblCertificateThumbprint);
            Localize(lblSqlServerName);
            Localize(lblSqlLogin);
            Localize(lblSqlPassword);
            Localize(lblEnvironment);
            Localize(rbProduction);
            Localize(rbStaging);
            Localize(gbAzureServiceSettings);
            Localize(gbSqlAzure);
            Localize(gbRemoteDesktop);
            Localize(cbRemoteDesktopEnabled);
            Localize(lblRDLogin);
            Localize(lblRDPassword);
            Localize(lblRDConfirmPassword);
            Localize(btnRDCertificate);
            Localize(lblRDCertificate);
            Localize(lblRDCertificatePassword);
            Localize(btnOK, "General.OK");
            Localize(btnCancel, "General.Cancel");
            Localize(lblDataCenterLocation);
            Localize(lblSqlDatabaseName);
            Localize(gbAzureServiceSettings);
            Localize(gbSubscriptionSettings);
            Localize(lblProfile);
            Localize(lblAzureProfile);
            Localize(btnSaveProfile);
            Localize(btnDeleteProfile);
            Localize(gbAzureServices);
            Localize(lblAzureService);
            Localize(rbCreateNewService);
            Localize(rbUseExistingService);
            Localize(cbSavePasswords);
            Localize(lblSQLPassConfirm);
            ttToolTip.SetToolTip(lblHostedServiceName, ResHelper.GetString("deploy.lblhostedservicename.tt"));
            ttToolTip.SetToolTip(lblStorageName, ResHelper.GetString("deploy.lblstoragename.tt"));
            ttToolTip.SetToolTip(lblStorageAccessKey, ResHelper.GetString("deploy.lblstorageaccesskey.tt"));
            ttToolTip.SetToolTip(lblSubscriptionID, ResHelper.GetString("deploy.lblsubscriptionid.tt"));
            ttToolTip.SetToolTip(lblCertificateThumbprint, ResHelper.GetString("deploy.lblcertificatethumbprint.tt"));
            ttToolTip.SetToolTip(lblRDCertificate, ResHelper.GetString("deploy.lblrdcertificate.tt"));
            ttToolTip.SetToolTip(lblRDCertificatePassword, ResHelper.GetString("deploy.lblrdcertificatepassword.tt"));
            ttToolTip.SetToolTip(lblSqlServerName, ResHelper.GetString("deploy.lblsqlservername.tt"));
            ttToolTip.SetToolTip(lblSqlLogin, ResHelper.GetString("deploy.lblsqllogin.tt"));
            ttToolTip.SetToolTip(lblSqlPassword, ResHelper.GetString("deploy.lblsqlpassword.tt"));
            ttToolTip.SetToolTip(lblEnvironment, ResHelper.GetString("deploy.lblenvironment.tt"));
            ttToolTip.SetToolTip(lblRDLogin, ResHelper.GetString("deploy.lblrdlogin.tt"));
            ttToolTip.SetToolTip(lblRDPassword, ResHelper.GetString("deploy.lblrdpassword.tt"));
            ttToolTip.SetToolTip(lblRDConfirmPassword, ResHelper.GetString("deploy.lblrdconfirmpassword.tt"));

            // Deserialize file with profiles
            LoadProfilesFromXML();
            // Runs before the handlers below are attached, so the initial selection of the default
            // item does not clear the form or touch the profile fields.
            FillInProfileCombobox(false);

            // Fill in the combo box containing data center locations
            FillInDataCenterCombobox();

            // Set up event handlers for combobox containing saved profiles
            this.cbProfiles.SelectedValueChanged += cbProfiles_SelectedValueChanged;

            // Event handlers for the create new account radio button
            this.rbCreateNewService.CheckedChanged += rbCreateNewAccount_CheckedChanged;
        }

        #endregion


        #region "Event handlers - form handling"

        private void rbCreateNewAccount_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for both checking and unchecking, because the two service radio buttons share
            // one group.
            if (IsNewAccount)
            {
                //Clear form
                ClearForm();

                // Fill in combobox containing profile names
                cbProfiles.Items.Clear();
                // In new-service mode the combo holds only the default item plus profiles saved
                // during this mode.
                FillInProfileCombobox(true);

                // Set the title of the azure service name section
                gbAzureServiceSettings.Text = GetString("FormDeploy.newservicesettings");
                gbSqlAzure.Text = GetString("FormDeploy.newsqlserver");

                //Disable the access key to storage and sql server name
                tbStorageAccessKey.Enabled = false;
                // ClearForm already emptied these. CheckInputs does not require them for a new
                // service.
                tbSqlServerName.Enabled = false;
            }
            else
            {
                //Clear form
                ClearForm();

                // Remove new project name from combobox
                RemoveNewProjectFromComboBox();
                // Re-adds every saved profile name after the default item.
                FillInProfileCombobox(false);

                // Restores the group titles that were overwritten for new-service mode.
                Localize(gbAzureServiceSettings);
                Localize(gbSqlAzure);

                //Enable the access key to storage and sql server name
                tbStorageAccessKey.Enabled = true;
                tbSqlServerName.Enabled = true;
            }
        }

        private void cbProfiles_SelectedValueChanged(object sender, EventArgs e)
        {
            // The profile found by the combobox
            AzureDeployProfile selectedProfile = new AzureDeployProfile();
            if (profiles != null)
            {
                // The default item matches no profile name, so FirstOrDefault returns null and the
                // new-profile branch runs.
                selectedProfile = profiles.FirstOrDefault(x => x.ProfileName == cbProfiles.SelectedItem.ToString());
            }

            // Certain profile has been selected
            if (selectedProfile != null)
            {
                // Clear first because DisplayProfileValues only fills a password box when the
                // profile holds a stored password. Without this, the previous profile's passwords
                // would stay on screen.
                ClearForm();
                // An existing profile is identified by the combo selection, not by the name box,
                // so the box is locked.
                EnableNewProfileFields(false);

                // Setting profile fields
                DisplayProfileValues(selectedProfile);
            }
            // New project has been choosen
            else
            {
                // Unlocks the name box, because only the default item lets the user type a new
                // profile name.
                EnableNewProfileFields(true);
                cbDataCenters.SelectedItem = DefaultDataCenterValue;
                ClearForm();
            }

            // Default value has been selected
            if (cbProfiles.SelectedItem.ToString() == DefaultProfilesValue)
            {
                // The default item is not a saved profile, so there is nothing to delete.
                btnDeleteProfile.Enabled = false;
            }
            else
            {
                btnDeleteProfile.Enabled = true;
            }
        }

        private void cbRemoteDesktopEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox. CheckInputs also ignores these fields while it is unchecked.
            tbRDLogin.Enabled = cbRemoteDesktopEnabled.Checked;
            tbRDPassword.Enabled = cbRemoteDesktopEnabled.Checked;
            tbRDConfirmPassword.Enabled = cbRemoteDesktopEnabled.Checked;
            tbRDCertificatePassword.Enabled = cbRemoteDesktopEnabled.Checked;
            tbRDCertificatePath.Enabled = cbRemoteDesktopEnabled.Checked;
            btnRDCertificate.Enabled = cbRemoteDesktopEnabled.Checked;
        }

        private void FormDeploy_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!valid)
            {
                // Reset before cancelling so only this one close is refused. Otherwise Cancel and
                // the close box would also be blocked after a failed OK.
                valid = true;
                e.Cancel = true;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The return value is unused. Whether the dialog closes depends on the valid field
            // that CheckInputs sets.
            CheckInputs(false);
        }

        private void btnRDCertificate_Click(object sender, System.EventArgs e)
        {
            // Set on every open, so browsing always starts from the current process directory.
            fdRDCertificate.InitialDirectory = Environment.CurrentDirectory;
            // The profiles file is found through the current directory, which the dialog must not change
            fdRDCertificate.RestoreDirectory = true;
            DialogResult result = fdRDCertificate.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    tbRDCertificatePath.Text = fdRDCertificate.FileName;
                    tbRDCertificatePath.Invalidate();
                }
                catch (NullReferenceException)
                {
                    MessageBox.Show("Failed to open the certificate for remote desktop.", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Generic Exception Handler: " + exception.ToString(),"Error",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnSaveProfile_Click(object sender, EventArgs e)
        {
            // Check inputs first
            if (CheckInputs(true))
            {
                // Profile doesn't exist and is to be saved
                if (IsNewProfile)
                {
                    // Profiles can be saved without passwords. Check the checkbox whether or not to save the passwords
                    AzureDeployProfile newProfile = new AzureDeployProfile();
                    // CheckInputs(true) has already required this name and checked that it is
                    // unique.
                    newProfile.ProfileName = tbNewProfile.Text;
                    newProfile.DataCenterLocation = cbDataCenters.SelectedItem.ToString();
                    newProfile.HostedServiceName = tbServiceName.Text;
                    newProfile.StorageName = tbStorageName.Text;
                    newProfile.SubscriptionID = tbSubscriptionID.Text;
                    newProfile.StorageAccessKey = tbStorageAccessKey.Text;
                    newProfile.CertificateThumbrint = tbThumbprint.Text;
                    newProfile.SqlServerName = tbSqlServerName.Text;
                    newProfile.SqlLogin = tbSqlLogin.Text;
                    newProfile.SqlDatabaseName = tbSqlDatabaseName.Text;
                    newProfile.ProductionSlot = rbProduction.Checked;
                    newProfile.StagingSlot = rbStaging.Checked;
                    newProfile.RemoteDesktopEnabled = cbRemoteDesktopEnabled.Checked;
                    newProfile.RemoteDesktopUsername = tbRDLogin.Text;
                    newProfile.RemoteDesktopCertificatePath = tbRDCertificatePath.Text;
                    
                    // An unchecked box stores String.Empty, which DisplayProfileValues treats as
                    // "nothing to restore".
                    if (cbSavePasswords.Checked)
                    {
                        newProfile.SqlPassword = Encrypt(tbSqlPassword.Text);
                        newProfile.RemoteDesktopPassword = Encrypt(tbRDPassword.Text);
                        newProfile.RemoteDesktopCertificatePassword = Encrypt(tbRDCertificatePassword.Text);
                    }
                    else
                    {
                        newProfile.SqlPassword = String.Empty;
                        newProfile.RemoteDesktopPassword = String.Empty;
                        newProfile.RemoteDesktopCertificatePassword = String.Empty;
                    }
                    // The whole list is rewritten to the XML file on every save.
                    profiles.Add(newProfile);
                    SaveProfilesToXML();
                    cbProfiles.Items.Add(newProfile.ProfileName);
                    // The profile was added to the list first because this selection raises
                    // SelectedValueChanged, which looks the name up in profiles. That handler then
                    // clears the form and reloads it from the saved profile. If passwords were not
                    // saved, the password boxes end up empty.
                    cbProfiles.SelectedItem = newProfile.ProfileName;

                    EnableNewProfileFields(false);
                    MessageBox.Show(this, ResHelper.GetString("deploy.profilesaved"), ResHelper.GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Project exists and is to be updated
                else
                {
                    // Looked up by the selected combo text. ProfileName itself is never changed
                    // here, so a profile cannot be renamed.
                    AzureDeployProfile updatedProfile = profiles.FirstOrDefault(x => x.ProfileName == cbProfiles.SelectedItem.ToString());
                    updatedProfile.DataCenterLocation = cbDataCenters.SelectedItem.ToString();
                    updatedProfile.HostedServiceName = tbServiceName.Text;
                    updatedProfile.StorageName = tbStorageName.Text;
                    updatedProfile.SubscriptionID = tbSubscriptionID.Text;
                    updatedProfile.StorageAccessKey = tbStorageAccessKey.Text;
                    updatedProfile.CertificateThumbrint = tbThumbprint.Text;
                    updatedProfile.SqlServerName = tbSqlServerName.Text;
                    updatedProfile.SqlLogin = tbSqlLogin.Text;
                    updatedProfile.SqlDatabaseName = tbSqlDatabaseName.Text;
                    updatedProfile.ProductionSlot = rbProduction.Checked;
                    updatedProfile.StagingSlot = rbStaging.Checked;
                    updatedProfile.RemoteDesktopEnabled = cbRemoteDesktopEnabled.Checked;
                    updatedProfile.RemoteDesktopUsername = tbRDLogin.Text;
                    updatedProfile.RemoteDesktopCertificatePath = tbRDCertificatePath.Text;
                    if (cbSavePasswords.Checked)
                    {
                        updatedProfile.SqlPassword = Encrypt(tbSqlPassword.Text);
                        updatedProfile.RemoteDesktopPassword = Encrypt(tbRDPassword.Text);
                        updatedProfile.RemoteDesktopCertificatePassword = Encrypt(tbRDCertificatePassword.Text);
                    }
                    else
                    {
                        updatedProfile.SqlPassword = String.Empty;
                        updatedProfile.RemoteDesktopPassword = String.Empty;
                        updatedProfile.RemoteDesktopCertificatePassword = String.Empty;
                    }

                    SaveProfilesToXML();
                    MessageBox.Show(this, ResHelper.GetString("deploy.profilesaved"), ResHelper.GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Information); 
                    
                } 
            }
        }

        /// <summary>
        /// Handle button click to delete a profile.
        /// </summary>
        private void btnDeleteProfile_Click(object sender, EventArgs e)
        {
            String selectedProfile = cbProfiles.SelectedItem.ToString();
            // The default-item guard is evaluated only after the user answers Yes.
            if (MessageBox.Show("Are you sure you want to delete this profile?", "Delete profile", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && selectedProfile != DefaultProfilesValue)
            {
                AzureDeployProfile deletedProfile = profiles.FirstOrDefault(x => x.ProfileName == selectedProfile);

                // Removed from the list and saved before the combo item goes away.
                profiles.Remove(deletedProfile);
                SaveProfilesToXML();
                ClearForm();
                cbProfiles.Items.Remove(deletedProfile.ProfileName);
                // Selecting the default raises SelectedValueChanged, which re-enables the name
                // field and disables the delete button.
                cbProfiles.SelectedItem = DefaultProfilesValue;
                cbDataCenters.SelectedItem = DefaultDataCenterValue;
                MessageBox.Show(this, ResHelper.GetString("deploy.profiledeleted"), ResHelper.GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Information); 
            }
        }

        #endregion


        #region "Methods - handling profiles"

        /// <summary>
        /// Encrypts string.
        /// </summary>
        /// <param name="password">Password which is intended to be encrypted.</param>
        /// <returns>Encrypted password.</returns>
        private string Encrypt(string password)
        {
            // UTF-16 bytes, so Decrypt must read them back with Encoding.Unicode.
            byte[] unencryptedBytes = Encoding.Unicode.GetBytes(password);
            
            // CurrentUser scope: only the same Windows account can decrypt the blob. For any other
            // account Decrypt gives an empty password.
            byte[] encryptedBytes = ProtectedData.Protect(unencryptedBytes, null, DataProtectionScope.CurrentUser);
            
            // Base64 keeps the binary blob valid as XML element text.
            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// Decrypts string.
        /// </summary>
        /// <param name="password">Encrypted password.</param>
        /// <returns>Decrypted password.</returns>
        private string Decrypt(string password)
        {
            // Must mirror Encrypt: Base64, then DPAPI with CurrentUser, then UTF-16. A damaged
            // entry, or one saved under another account, gives an empty password.
            string encryptedString = password;

            try
            {
                //Convert the text to an array of bytes:
                byte[] encryptedBytes = Convert.FromBase64String(encryptedString);

                //Decrypt the array of bytes using Windows' DPAPI:
                byte[] unencryptedBytes = ProtectedData.Unprotect(encryptedBytes, null, 
                                                                  DataProtectionScope.CurrentUser);
                //Convert the array of bytes back to the text:
                return Encoding.Unicode.GetString(unencryptedBytes);
            }
            catch (FormatException)
            {
                return String.Empty;
            }
            catch (CryptographicException)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Determines wheter fields for new profile should be enabled or disabled.
        /// </summary>
        private void EnableNewProfileFields(bool value)
        {
            lblAzureProfile.Enabled = value;
            tbNewProfile.Enabled = value;
        }

        /// <summary>
        /// Checks if profile name is unique.
        /// </summary>
        /// <param name="profileName">Name of profile we are checking against.</param>
        /// <returns>If profile name is unique return true, otherwise return false.</returns>
        private bool IsProjectNameUnique(string profileName)
        {
            // Exact, case-sensitive comparison, so "Prod" and "prod" count as different names.
            if (profiles.Exists(x => x.ProfileName == profileName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deserializes profiles.
        /// </summary>
        private void LoadProfilesFromXML()
        {
            // With no file, the list stays the empty one created by the field initializer.
            if (File.Exists(XML_FILE_PATH))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<AzureDeployProfile>));
                FileStream fileStream = new FileStream(XML_FILE_PATH, FileMode.Open, FileAccess.Read, FileShare.Read);
                // Replaces the list entirely. Malformed XML makes Deserialize throw.
                profiles = (List<AzureDeployProfile>)xs.Deserialize(fileStream);
                fileStream.Close();
            }
        }

        /// <summary>
        /// Puts values into combo box containing profiles.
        /// </summary>
        /// <param name="fillInOnlyDefaultValue">Determines whether to only fill in default value.</param>
        private void FillInProfileCombobox(bool fillInOnlyDefaultValue)
        {
            // Create new account was picked
            if (fillInOnlyDefaultValue)
            {
                // The caller has already cleared the items, so the default becomes the only entry.
                cbProfiles.Items.Add(DefaultProfilesValue);
            }
            // Update existing account was picked
            else
            {
                // Appends after whatever the combo already holds. The designer preloads the
                // default item, so it stays first.
                foreach (var profile in profiles)
                {
                    cbProfiles.Items.Add(profile.ProfileName);
                }
            }
            // Default value has always to be first - create new profile where profile name is to be defined
            cbProfiles.SelectedItem = DefaultProfilesValue;
        }

        /// <summary>
        /// Fills in combo box containing names of data center locations.
        /// </summary>
        private void FillInDataCenterCombobox()
        {
            // Select your location of hosted service 
            cbDataCenters.Items.Add("North Europe");
            cbDataCenters.Items.Add("West Europe");
            cbDataCenters.Items.Add("East Asia");
            cbDataCenters.Items.Add("Southeast Asia");
            cbDataCenters.Items.Add("East US");
            cbDataCenters.Items.Add("West US");
            cbDataCenters.Items.Add("East US 2");
            cbDataCenters.Items.Add("Central US");
            cbDataCenters.Items.Add("South Central US");
            cbDataCenters.Items.Add("North Central US");
            cbDataCenters.Items.Add("Japan West");
            cbDataCenters.Items.Add("Japan East");
            cbDataCenters.Items.Add("Brazil South");
            // The list is a DropDownList, so only these exact strings can be selected and stored
            // in a profile.
            cbDataCenters.SelectedItem = DefaultDataCenterValue;
        }

        /// <summary>
        /// Removes project named '(Create new profile...)' from combo box.
        /// </summary>
        private void RemoveNewProjectFromComboBox()
        {
            var count = cbProfiles.Items.Count;

            // Only when exactly two items exist, and only the last one is removed. With the
            // default item alone nothing changes.
            if (count == 2)
            {
                // Remove the second item
                cbProfiles.Items.RemoveAt(count - 1);
            }
        }

        /// <summary>
        /// Serializes profiles.
        /// </summary>
        private void SaveProfilesToXML()
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<AzureDeployProfile>));
            // StreamWriter overwrites the file from the start.
            TextWriter tw = new StreamWriter(XML_FILE_PATH);
            xs.Serialize(tw, profiles);
            tw.Close();
        }

        /// <summary>
        /// Clears form fields.
        /// </summary>
        private void ClearForm()
        {
            tbNewProfile.Text = String.Empty;
            cbDataCenters.SelectedItem = DefaultDataCenterValue;
            tbServiceName.Text = String.Empty;
            tbStorageName.Text = String.Empty;
            tbSubscriptionID.Text = String.Empty;
            tbStorageAccessKey.Text = String.Empty;
            tbThumbprint.Text = String.Empty;
            tbSqlServerName.Text = String.Empty;
            tbSqlLogin.Text = String.Empty;
            tbSqlPassword.Text = String.Empty;
            tbSqlDatabaseName.Text = String.Empty;
            tbSQLPassConfirm.Text = String.Empty;
            rbProduction.Checked = true;
            rbStaging.Checked = false;
            cbRemoteDesktopEnabled.Checked = false;
            tbRDLogin.Text = String.Empty;
            tbRDPassword.Text = String.Empty;
            tbRDCertificatePassword.Text = String.Empty;
            tbRDCertificatePath.Text = String.Empty;
            tbRDConfirmPassword.Text = String.Empty;
        }

        /// <summary>
        /// Displays profile values in the provided profile.
        /// </summary>
        /// <param name="profile">Profile which we are displaying.</param>
        private void DisplayProfileValues(AzureDeployProfile profile)
        {
            tbNewProfile.Text = profile.ProfileName;
            tbServiceName.Text = profile.HostedServiceName;
            tbStorageName.Text = profile.StorageName;
            tbSubscriptionID.Text = profile.SubscriptionID;
            // Runs after ClearForm set the default location. A stored location missing from the
            // list leaves that default selected.
            cbDataCenters.SelectedItem = profile.DataCenterLocation;
            tbStorageAccessKey.Text = profile.StorageAccessKey;
            tbThumbprint.Text = profile.CertificateThumbrint;
            tbSqlServerName.Text = profile.SqlServerName;
            tbSqlLogin.Text = profile.SqlLogin;
            tbSqlDatabaseName.Text = profile.SqlDatabaseName;
            rbProduction.Checked = profile.ProductionSlot;
            // Both slots are written from the profile. Setting one radio button clears the other
            // in the same group.
            rbStaging.Checked = profile.StagingSlot;
            cbRemoteDesktopEnabled.Checked = profile.RemoteDesktopEnabled;
            tbRDLogin.Text = profile.RemoteDesktopUsername;
            tbRDCertificatePath.Text = profile.RemoteDesktopCertificatePath;
            // An empty value means no password was stored, so the cleared boxes are kept.
            if (!String.IsNullOrEmpty(profile.SqlPassword))
            {
                string decryptedPassword = Decrypt(profile.SqlPassword);
                tbSqlPassword.Text = decryptedPassword;
                // The confirmation box gets the same value so the match check in CheckInputs
                // passes.
                tbSQLPassConfirm.Text = decryptedPassword;
            }
            if (!String.IsNullOrEmpty(profile.RemoteDesktopPassword))
            {
                string decryptedPassword = Decrypt(profile.RemoteDesktopPassword);
                tbRDPassword.Text = decryptedPassword;
                tbRDConfirmPassword.Text = decryptedPassword;
            }
            if (!String.IsNullOrEmpty(profile.RemoteDesktopCertificatePassword))
            {
                tbRDCertificatePassword.Text = Decrypt(profile.RemoteDesktopCertificatePassword);
            }
        }

        /// <summary>
        /// Checks if certificate path and password are valid. 
        /// </summary>
        /// <returns>If certificate path and password are valid return true, otherwise return false.</returns>
        private bool IsCertificatePathAndPasswordValid(string pathToCertificate, string password)
        {
            bool valid = true;
            try
            {
                // Any exception, such as a missing file, a wrong password or an unreadable format,
                // makes the pair invalid.
                X509Certificate2 certificate = new X509Certificate2(tbRDCertificatePath.Text, password, X509KeyStorageFlags.Exportable);
            }
            catch (Exception)
            {
                valid = false;
            }
            return valid;
        }
        #endregion


        #region "Methods - checking inputs"

        /// <summary>
        /// Checks all inputs.
        /// </summary>
        /// <returns>Returns true if all inputs are valid, otherwise returns false.</returns>
        private bool CheckInputs(bool checkProfileName)
        {
            // Reset so that a failure from an earlier call does not carry over.
            valid = true;
            bool invalidRemoteDesktopPassword = false;
            bool invalidRemoteDesktopConfirmPassword = false;
            bool invalidSQLPassword = false;
            bool invalidSQLConfirmPassword = false;
            bool remoteDesktopEnabled = cbRemoteDesktopEnabled.Checked;

            // Only check remote desktop password if it is enabled
            if (remoteDesktopEnabled)
            {
                string rdpwd = tbRDPassword.Text;
                if (rdpwd.CompareTo(tbRDConfirmPassword.Text) != 0)
                {
                    invalidRemoteDesktopConfirmPassword = true;
                }

                // Holds IsPasswordValid's inverted result, so true means the remote desktop
                // password is too weak.
                invalidRemoteDesktopPassword = IsPasswordValid(rdpwd);
            }

            // The SQL confirmation must match for both new and existing services. Strength is
            // checked only for a new service.
            string pwd = tbSqlPassword.Text;
            if (pwd.CompareTo(tbSQLPassConfirm.Text) != 0)
            {
                invalidSQLConfirmPassword = true;
            }

            // Only check new account passwords if it is a new account
            invalidSQLPassword = IsNewAccount ? IsPasswordValid(tbSqlPassword.Text) : false;
            
            // Check if one or more fields are empty
            if (string.IsNullOrEmpty(tbServiceName.Text)
                || string.IsNullOrEmpty(tbServiceName.Text)
                || string.IsNullOrEmpty(tbSqlLogin.Text)
                || string.IsNullOrEmpty(tbSqlDatabaseName.Text)
                || string.IsNullOrEmpty(tbStorageName.Text)
                || string.IsNullOrEmpty(tbSubscriptionID.Text)
                || string.IsNullOrEmpty(tbThumbprint.Text)
                || (!IsNewAccount && (string.IsNullOrEmpty(tbSqlServerName.Text) || string.IsNullOrEmpty(tbStorageAccessKey.Text)))
                //Remote Destkop inputs are only to be checked if Remote Desktop checkbox is checked
                || (remoteDesktopEnabled && (string.IsNullOrEmpty(tbRDLogin.Text)
                                            || string.IsNullOrEmpty(tbRDPassword.Text)
                                            || string.IsNullOrEmpty(tbRDCertificatePassword.Text)
                                            || string.IsNullOrEmpty(tbRDCertificatePath.Text)))
                || (string.IsNullOrEmpty(tbSqlPassword.Text))
                || ((checkProfileName && IsNewAccount && IsNewProfile && string.IsNullOrEmpty(tbNewProfile.Text))
                || (checkProfileName && IsNewProfile && string.IsNullOrEmpty(tbNewProfile.Text))))
            {
                // Any empty required field ends up here. For a new service the SQL server name and
                // storage access key are not required because those boxes are disabled. The
                // profile name is required only when saving with the default item selected.
                valid = false;
                MessageBox.Show(this, ResHelper.GetString("deploy.missingsettings"), ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            //If remote desktop is enabled and check remote desktop password returns as invalid
            //print true value in the error dialog
            else if (remoteDesktopEnabled && invalidRemoteDesktopPassword != false)
            {
                valid = false;
                MessageBox.Show(this, ResHelper.GetString("deploy.wrongpassword"), ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
            // If remote desktop is enabled and password is not same as confirmation password
            // print true value in the error dialog
            else if (remoteDesktopEnabled && invalidRemoteDesktopConfirmPassword != false)
            {
                valid = false;
                MessageBox.Show(this, ResHelper.GetString("deploy.passwordsdifferent"), ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            /* If remote desktop is enabled and certificate path or password is not valid
             * print true value in the error dialog
             */
            else if (remoteDesktopEnabled && !IsCertificatePathAndPasswordValid(tbRDCertificatePath.Text, tbRDCertificatePassword.Text))
            {
                // Runs only after every earlier check passed. It opens the certificate file with
                // the given password, and any failure counts as invalid.
                valid = false;
                MessageBox.Show(this, ResHelper.GetString("deploy.wrongcertificatepathorpassword"), ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // If account is newly created and sql password is invalid
            // print true value in the error dialog
            else if (invalidSQLPassword)
            {
                valid = false;
                MessageBox.Show(this, ResHelper.GetString("deploy.wrongsqlpassword"), ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // If sql password is not same as confirmation password
            // print true value in the error dialog
            else if (invalidSQLConfirmPassword)
            {
                valid = false;
                MessageBox.Show(this, ResHelper.GetString("deploy.sqlpasswordsdifferent"), ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // If profile name has been entered and it is not unique
            // print false value in the error dialog
            else if ((IsNewProfile && !IsProjectNameUnique(tbNewProfile.Text)))
            {
                // Case-sensitive exact match against saved names. This also runs on OK, not only
                // on Save, whenever the default item is selected.
                valid = false;
                MessageBox.Show(this, "Profile name already exists.", ResHelper.GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Add '.database.windows.net' automatically
                if (!String.IsNullOrEmpty(tbSqlServerName.Text) && !tbSqlServerName.Text.EndsWith(".database.windows.net")) tbSqlServerName.Text += ".database.windows.net";

            }

            // On success the server name has just been given the suffix: "myserver" becomes
            // "myserver.database.windows.net". A name already ending in it, or an empty one, is
            // left unchanged.
            return valid;
        }

        /// <summary>
        /// Checks password for length, digits, letters, uppercase and lowercase letters and symbols.
        /// By default requires 3 of 4 conditions.
        /// </summary>
        /// <param name="password">Password to be checked.</param>
        /// <returns>Returns true if password does not meet the requirements, otherwise returns false.</returns>
        private bool IsPasswordValid(string password)
        {
            // The result is inverted: true means the password fails the rules. "abc123" has 6
            // characters but only lowercase and digits (2 groups), so it returns true. "Abc123"
            // has 3 groups and returns false.
            bool valid = false;
            // Minimal length of password
            const int minLength = 6;
            // Number of required characters in password
            // Length,digits, letters, uppercase + lowercase, symbols
            const int minRequirements = 3;
            int metRequirements = 0;

            // Check length of the password
            if (password.Length < minLength) valid = true;

            // Count the character groups contained in the password
            metRequirements += password.Any(Char.IsUpper) ? 1 : 0;
            metRequirements += password.Any(Char.IsLower) ? 1 : 0;
            metRequirements += password.Any(Char.IsDigit) ? 1 : 0;
            // Char.IsSymbol counts only Unicode symbol characters such as '$', '+' or '^'.
            // Punctuation like '!', '@' or '#' does not count as a group.
            metRequirements += password.Any(Char.IsSymbol) ? 1 : 0;

            if (metRequirements < minRequirements)
            {
                valid = true;
            }

            return valid;
        }

        #endregion
    }
}
