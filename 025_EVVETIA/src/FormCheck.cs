using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVVETIA
{
    /// <summary>
    /// Form for applying hotfixes and upgrades
    /// </summary>
    public partial class FormCheck : EVVETIASkinForm
    {
        #region "Enums"

        /// <summary>
        /// Result of download function
        /// </summary>
        public enum DownloadResultEnum
        {
            /// <summary>
            /// Download is not needed
            /// </summary>
            NotNeeded = 0,

            /// <summary>
            /// Thread was started
            /// </summary>
            ThreadStarted = 1,

            /// <summary>
            /// Thread to download is running so it is not possible start new one
            /// </summary>
            UnableToRun = 2
        }

        #endregion


        #region "Variables"

        /// <summary>
        /// Thread for downloading hotfix
        /// </summary>
        private ThreadDownload threadDownload;

        /// <summary>
        /// List of filter guids
        /// </summary>
        private List<Guid> FilterGuids
        {
            get;
            set;
        }

        /// <summary>
        /// Form mode
        /// </summary>
        FormCheckModeEnum FormMode;

        /// <summary>
        /// Indicates if the currently running applying process (extraction and hotfixing) was stopped
        /// </summary>
        private bool ApplyProcessStopped
        {
            get;
            set;
        }
        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projList">Project list</param>
        /// <param name="selGuids">Filtering list</param>
        /// <param name="mode">Mode</param>
        public FormCheck(InstallationHelper.WebProjectList projList, List<Guid> selGuids, FormCheckModeEnum mode)
        {
            FilterGuids = selGuids;
            ProjectList = projList;
            FormMode = mode;
            InitializeComponent();

            Localize(lblFailedToConnect);
            Localize(lblAvalableUpgrades);
            Localize(lblProjectsToUpdate);
            Localize(lblUpdateDescription);
            Localize(btnApply, "general.apply");
            Localize(btnClose, "general.close");
            Localize(btnDownload, "general.download");
            Localize(btnStop);

            if (mode == FormCheckModeEnum.UpdateFiles)
            {
                btnDownload.Visible = false;
                btnApply.Location = btnDownload.Location;
                Text = GetString(Name + ".titleupdatefiles");
                splitContainer1.Panel1.SuspendLayout();
                ucProjList.Visible = false;
                pnlDescription.Parent = splitContainer1.Panel1;
                pnlDescription.Location = ucProjList.Location;
                pnlDescription.Margin = ucProjList.Margin;
                pnlDescription.Anchor = ucProjList.Anchor;
                pnlDescription.Dock = ucProjList.Dock;
                pnlDescription.Size = new Size(ucProjList.Size.Width, ucProjList.Size.Height);
                splitContainer1.Panel1.ResumeLayout();
                splitContainer1.Panel2MinSize = 0;
                splitContainer1.Panel2Collapsed = true;
                lblProjectsToUpdate.Text = lblUpdateDescription.Text;
            }

            switch (mode)
            {
                case FormCheckModeEnum.Check:
                    header.Text = GetString(Name + ".headercheck");
                    break;
                case FormCheckModeEnum.HotfixUpgrade:
                    Localize(header);
                    break;
                case FormCheckModeEnum.UpdateFiles:
                    header.Text = GetString(Name + ".headerupdatefiles");
                    break;
            }

            ucProjList.SelectionEnabled = (mode == FormCheckModeEnum.Check);
            RefreshEnableState();

            HFTree.Focus();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Handler for nodeSelected occured for hotfix nodes
        /// </summary>
        private void HFTree_OnHotfixNodeSelected(HotfixTreeView.HotfixNode node, bool dummyRefresh)
        {
            HotfixItem item = EVVETIAForm.HUList.SelectItem(node.GUID) as HotfixItem;
            if (item == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(item.Description))
            {
                try
                {
                    var client = new UpgradeService.CMSUpgradeServiceSoapClient();
                    try
                    {
                        var infos = client.GeHotfixAdditionalInfo(item.DocumentID);
                        item.Description = infos.Description;
                        client.Close();
                    }
                    catch
                    {
                        client.Abort();
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    Log.LogError("FROMCheck.OnHotfixNodeSelected: Failed to load additional info.", ex, WinAppFoundation.EventTypeEnum.Error);
                }
            }

            if (ProjectList != null)
            {
                List<InstallationHelper.WebProjectItem> webProjItems = ProjectList.SelectHotfixItems(item.Version.MainVersion, item.Version.Hotfix, item.AvailableOnlyFor, FilterGuids);
                ucProjList.RefreshItems(webProjItems, item, dummyRefresh ? ucProjList.GetSelectedGuidsFromGrid() : null);
            }
            SetHTMLText(item.Description);

            RefreshEnableState();
        }


        /// <summary>
        /// Sets the cascading style sheet to the HTML
        /// </summary>
        private string SetFonts(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                text = string.Empty;
            }

            int htmlIndex = text.IndexOf("<html", StringComparison.Ordinal);
            int bodyIndex = text.IndexOf("<body", StringComparison.Ordinal);
            int headIndex = text.IndexOf("<head>", StringComparison.Ordinal);
            string cssStyle = "<style type=\"text/css\"><!-- body { font-family:sans-serif,arial; font-size:12px; background-color:#F8F8F8; } --></style>";

            // If tags are not at the string, add html and body tags to the string
            if ((htmlIndex < 0) && (bodyIndex < 0))
            {
                text = "<html><body><head>" + cssStyle + "</head>" + text + "</body></html>";
            }
            // If head tag is at the string, insert CSS there
            else if (headIndex >= 0)
            {
                text = text.Insert(headIndex + 6, cssStyle);
            }

            return text;
        }


        /// <summary>
        /// Sets HTML text to the txtDescription browser component.
        /// </summary>
        /// <param name="text">HTML text</param>
        private void SetHTMLText(string text)
        {
            try
            {
                text = SetFonts(text);

                if (txtDescription.Document != null)
                {
                    txtDescription.Document.OpenNew(true);
                    txtDescription.Document.Write(text);
                }
                else
                {
                    txtDescription.DocumentText = text;
                }
            }
            catch (Exception ex)
            {
                Log.LogError("FORMCHECK.SetHTMLText:Failed to set description to textbox (browser).", ex, WinAppFoundation.EventTypeEnum.Error);
            }
        }


        /// <summary>
        /// Handler for upgrade node selected occured for upgrade nodes
        /// </summary>
        private void hotfixTreeView1_OnUpgradeNodeSelected(HotfixTreeView.UpgradeNode node, bool dummyRefresh)
        {
            UpgradeItem item = EVVETIAForm.HUList.SelectItem(node.GUID) as UpgradeItem;
            if (item == null)
            {
                return;
            }

            if (item.Description == null)
            {
                try
                {
                    var client = new UpgradeService.CMSUpgradeServiceSoapClient();
                    try
                    {
                        var infos = client.GeUpgradeDescription(item.DocumentID);
                        item.Description = infos.Description;
                        client.Close();
                    }
                    catch
                    {
                        client.Abort();
                        throw;
                    }
                }
                catch
                {
                    // Do nothing, the service is just out of reach at this point
                }
            }

            if (ProjectList != null)
            {
                List<InstallationHelper.WebProjectItem> webProjItems = ProjectList.SelectUpgradeItems(item.FromVersion, item.AvailableOnlyFor, FilterGuids);
                ucProjList.RefreshItems(webProjItems, item, dummyRefresh ? ucProjList.GetSelectedGuidsFromGrid() : null);
            }
            SetHTMLText(item.Description);

            RefreshEnableState();
        }


        /// <summary>
        /// Handler for branch upgrade selected
        /// </summary>
        private void hotfixTreeView1_OnHotfixBranchSelected(HotfixTreeView.HotfixBranch node)
        {
            SetHTMLText("");
            ucProjList.ClearColumns();

            RefreshEnableState();
        }


        /// <summary>
        /// Handler for Major version selected
        /// </summary>
        private void hotfixTreeView1_OnHotfixMajorVersionSelected(HotfixTreeView.HotfixMajorVersion node)
        {
            SetHTMLText("");
            ucProjList.ClearColumns();

            RefreshEnableState();
        }


        /// <summary>
        /// Handler for major upgrade node selected
        /// </summary>
        private void hotfixTreeView1_OnUpgradeBranchSelected(HotfixTreeView.UpgradeBranch node)
        {
            SetHTMLText("");
            ucProjList.ClearColumns();

            RefreshEnableState();
        }


        /// <summary>
        /// Initializes treeview of available hotfixes
        /// </summary>
        private void InitTree()
        {
            if (EVVETIAForm.HUList.Count <= 0)
            {
                return;
            }

            // Get guids to choose
            List<Guid> items = (FormMode == FormCheckModeEnum.UpdateFiles) ? EVVETIAForm.HUList.SelectNewerItems(CurrentVersion, true, false) : EVVETIAForm.HUList.AvailableUpgradeHotfix(ProjectList.SelectItems(FilterGuids, true));

            HFTree.Clear();
            for (int i = 0; i < EVVETIAForm.HUList.Count; i++)
            {
                HUItem tmpItem = EVVETIAForm.HUList[i];

                if (tmpItem != null)
                {
                    // If is available insert into tree
                    if ((items == null) || (items.Contains(tmpItem.GUID)))
                    {
                        if (tmpItem is HotfixItem)
                        {
                            var tmpHotfix = (HotfixItem)tmpItem;

                            // Create node
                            HotfixTreeView.HotfixNode node = new HotfixTreeView.HotfixNode(tmpHotfix.Version.FullVersion, tmpHotfix.DisplayName, tmpHotfix.GUID);

                            // Insert node into tree
                            HFTree.InsertNode(node);
                        }

                        if (tmpItem is UpgradeItem)
                        {
                            var tmpHotfix = (UpgradeItem)tmpItem;

                            // Create node
                            HotfixTreeView.UpgradeNode node = new HotfixTreeView.UpgradeNode(tmpHotfix.FromVersion, tmpHotfix.ToVersion, tmpHotfix.DisplayName, tmpHotfix.GUID);

                            // Insert node into tree
                            HFTree.InsertNode(node);
                        }
                    }
                }
            }

            // Expand treeview (all nodes visible)
            if (FormMode == FormCheckModeEnum.UpdateFiles)
            {
                HFTree.ExpandAll();
            }
            else
            {
                HFTree.ExpandFirstLevel();
            }
        }


        /// <summary>
        /// Returns just one fromToPair (web location of the setup to the local setup path) for the selected item.
        /// </summary>
        /// <param name="forceDownload">If true, exe will be redownloaded and overwritten even if the file exists</param>
        /// <returns>Pair file to be downloaded (exe acrhive)</returns>
        private FromToPair GetFileToDownload(bool forceDownload)
        {
            HUItem item = EVVETIAForm.HUList.SelectItem(HFTree.GetSelectedGUID());
            if ((item == null) || item.GUID == Guid.Empty)
            {
                return null;
            }

            // If setup is not downloaded for the current version, update must be downloaded as well and vice versa
            if (!TempStorage.ExeSetupDownloaded(item) || forceDownload)
            {
                // Not downloaded for current version
                return new FromToPair(TempStorage.PathToExeToWeb(item), TempStorage.PathToExeSetup(item));
            }

            return null;
        }


        /// <summary>
        /// Applies selected hotfix
        /// </summary>
        /// <param name="doNotCheckDownload">If true, asking for download is skipped</param>
        private void ApplyHotfix(bool doNotCheckDownload)
        {
            HUItem item = EVVETIAForm.HUList.SelectItem(HFTree.GetSelectedGUID());

            // Ask user for downloading hotfix if antything to download is available
            if (!doNotCheckDownload && (GetFileToDownload(false) != null))
            {
                if (MessageBox.Show(this, GetString("main.doyouwanttodownload"), GetString("main.titleconfirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    switch (Download(timerApply, false))
                    {
                        case DownloadResultEnum.ThreadStarted:
                        case DownloadResultEnum.UnableToRun:
                            return;
                        default:
                            break;
                    }
                }
            }

            // Apply only a valid item
            if ((item != null) && (item.GUID != Guid.Empty))
            {
                List<InstallationHelper.WebProjectItem> selectedProjects = null;

                // If mode => update only the coretools, create special project list containing just one project for coretools update:
                if (FormMode == FormCheckModeEnum.UpdateFiles)
                {
                    var hotfix = (HotfixItem)item;
                    var project = new InstallationHelper.WebProjectItem(null, null, hotfix.Version.MainVersion, DateTime.Now, 0, null, Guid.NewGuid(), false, null, null);
                    selectedProjects = new List<InstallationHelper.WebProjectItem>{ project };
                }
                // Otherwise get selected project items from the gridview
                else
                {
                    selectedProjects = ProjectList.SelectItems(ucProjList.GetSelectedGuidsFromGrid(), false);
                }

                if ((selectedProjects != null) && (selectedProjects.Count > 0))
                {
                    Process(selectedProjects, item);
                }
            }
        }


        /// <summary>
        /// Vote for apply
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if ((FormMode == FormCheckModeEnum.UpdateFiles) || (CheckIfInstanceSelected()))
            {
                ApplyHotfix(false);
            }
        }


        /// <summary>
        /// Downloads hotfix (using timer (stops and shows info when finished)).
        /// </summary>
        /// <param name="timer">Timer for desription</param>
        /// <param name="askForForceDownload">True, if user can be asked for force download</param>
        private FormCheck.DownloadResultEnum Download(Timer timer, bool askForForceDownload)
        {
            FromToPair FTPair = GetFileToDownload(false);
            // Ask user for redownload
            if (askForForceDownload && (FTPair == null))
            {
                if (MessageBox.Show(GetString("FormCheck.nofilesneeded"), GetString("mess.confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FTPair = GetFileToDownload(true);
                }
                else
                {
                    return DownloadResultEnum.NotNeeded;
                }
            }

            if (FTPair != null)
            {
                if (!ThreadDownload.Running)
                {
                    threadDownload = new ThreadDownload();
                    threadDownload.RunAsync(new List<FromToPair> { FTPair });
                    timer.Start();

                    return DownloadResultEnum.ThreadStarted;
                }
                else
                {
                    return DownloadResultEnum.UnableToRun;
                }
            }

            return DownloadResultEnum.NotNeeded;
        }


        /// <summary>
        /// Checks if any instance is selected.
        /// </summary>
        private bool CheckIfInstanceSelected()
        {
            List<Guid> selected = ucProjList.GetSelectedGuidsFromGrid();

            if ((selected == null) || (selected.Count <= 0))
            {
                MessageBox.Show(this, GetString("FormCheck.noinstanceselected"), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Download
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if ((FormMode == FormCheckModeEnum.UpdateFiles) || (CheckIfInstanceSelected()))
            {
                Download(timerDownload, true);
            }
        }


        /// <summary>
        /// Refresh enable/disable state of buttons according to states
        /// </summary>
        private void RefreshEnableState()
        {
            btnApply.Enabled = ((HFTree.SelectedNode is HotfixTreeView.HotfixNode) || (HFTree.SelectedNode is HotfixTreeView.UpgradeNode)) && ((ucProjList.GetItemsCount() > 0) || FormMode == FormCheckModeEnum.UpdateFiles);
            btnDownload.Enabled = ((HFTree.SelectedNode is HotfixTreeView.HotfixNode) || (HFTree.SelectedNode is HotfixTreeView.UpgradeNode)) && (ucProjList.GetItemsCount() > 0);
        }


        /// <summary>
        /// Enables all controls in form
        /// </summary>
        /// <param name="enable">True - enable all, false - disable all</param>
        private void EnableAllControls(bool enable)
        {
            // Disable all controls during downloading
            btnApply.Enabled = enable;
            btnDownload.Enabled = enable;
            btnClose.Enabled = enable;

            HFTree.Enabled = enable;
            ucProjList.Enabled = enable;

            if (enable)
            {
                RefreshEnableState();
            }
        }


        /// <summary>
        /// Timer event for showing of downloading progress
        /// </summary>
        private void Timer(Timer timer)
        {
            // Refresh download progress bar
            if (!pnlDownProgress.Visible)
            {
                pnlDownProgress.Show();
                lblDownload.Text = GetString("main.downloading");
                EnableAllControls(false);
            }

            if (progressBar1.Maximum != ThreadDownload.TotalPercent)
            {
                progressBar1.Maximum = ThreadDownload.TotalPercent;
            }

            if (progressBar1.Value != ThreadDownload.TotalPercentProcessed)
            {
                if (progressBar1.Maximum < ThreadDownload.TotalPercentProcessed)
                {
                    progressBar1.Maximum = ThreadDownload.TotalPercentProcessed;
                }

                progressBar1.Value = ThreadDownload.TotalPercentProcessed;
            }

            if (!ThreadDownload.Running) // finished
            {
                timer.Stop();
                pnlDownProgress.Hide();
                EnableAllControls(true);

                bool ForApply = (timer == timerApply);
                                
                if (ThreadDownload.ErrorOccurred) // exceptions occurred
                {
                    // dialog with error message for the user
                    using (FormDownloadFailed frmFail = new FormDownloadFailed(ThreadDownload.DownloadLog.ToString(), ForApply))
                    {
                        frmFail.ShowDialog();
                        if (!frmFail.ContinueResult)
                        {
                            // no, dont apply
                            HFTree.RefreshSelectedNode(false);
                            return;
                        }
                    }
                }

                // Exceptions not occurred or continued but apply button was clicked - apply upgrade
                if (ForApply)
                {
                    ApplyHotfix(true);
                    HFTree.RefreshSelectedNode(false);
                }
                else
                {
                    HFTree.RefreshSelectedNode(true);
                }
            }
        }


        /// <summary>
        /// Timer event for hotfix downloading
        /// </summary>
        private void timerDownload_Tick(object sender, EventArgs e)
        {
            Timer(timerDownload);
        }


        /// <summary>
        /// Timer event for hotfix applying + downloading 
        /// </summary>
        private void timerApply_Tick(object sender, EventArgs e)
        {
            Timer(timerApply);
        }


        /// <summary>
        /// Called when form is closing
        /// </summary>
        private void FormCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If form is being closed during download and thread is still running, we should stop the thread
            ThreadDownload.Stop();

            // Saving cached file to the disk
            if ((EVVETIAForm.HUList != null) && (EVVETIAForm.HUList.Count > 0))
            {
                try
                {
                    TempStorage.CreatePathForFile(TempStorage.HotfixUpgradesFile);
                    EVVETIAForm.HUList.Serialize(TempStorage.HotfixUpgradesFile);
                }
                catch
                {
                    // Ignore somethig wrong at this point, the list wasnt loaded successfully.
                }
            }

            if (Properties.Settings.Default.CheckUpgradesManually)
            {
                Properties.Settings.Default.LastRun = DateTime.Now;
            }
        }


        /// <summary>
        /// Load event
        /// </summary>
        private void FormCheck_Load(object sender, EventArgs e)
        {
            // Reset hotfix & upgrades list
            EVVETIAForm.HUList = new HotfixUpgradeList();
            EnableAllControls(false);
            var threadLoad = new ThreadLoadHUList();
            threadLoad.RunAsync(EVVETIAForm.HUList, TempStorage.HotfixUpgradesFile, LowestSupportedVersion.Major, HighestSupportedVersion.Major);
            timerLoad.Start();
            HFTree.Focus();
        }


        /// <summary>
        /// Initializes form content
        /// </summary>
        /// <param name="doNotShowInfo">Do not show info when nothing new is available</param>
        private void InitList(bool doNotShowInfo)
        {
            ucProjList.HUList = EVVETIAForm.HUList;
            InitTree();

            pictureBox1.Hide();

            if (!doNotShowInfo && (HFTree.Nodes.Count <= 0))
            {
                MessageBox.Show(this, GetString("FormCheck.nonewhotfixesorupgradesavailable"), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Handler for cell double click
        /// </summary>
        private void checkProjList1_OnCellDoubleClick(object sender, Guid guid)
        {
            TreeNode node = HFTree.GetNodeByGUID(guid);
            if (node != null)
            {
                HFTree.SelectedNode = node;
            }
        }


        /// <summary>
        /// Process hotfixing
        /// </summary>
        /// <param name="projList">List of projects</param>
        /// <param name="huItem">Selected Hotfix/Upgrade item</param>
        private void Process(List<InstallationHelper.WebProjectItem> projList, HUItem huItem)
        {
            try
            {
                ApplyProcessStopped = false;

                EnableAllControls(false);
                pnlDownProgress.Show();
                
                lblDownload.Text = GetString("FormCheck.deletingextractedhotfixes");
                // 1 + 1 step for later process delete
                progressBar1.Maximum = projList.Count + 1;
                progressBar1.Value = 0;

                // Clean up the extracted files from pervious run
                try
                {
                    progressBar1.Value++;
                    Application.DoEvents();

                    string path = TempStorage.PathToSetupFolder(huItem);
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                catch
                {
                    MessageBox.Show(GetString("FormCheck.deletingtemporarystoragefailed"), GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Stop button was clicked
                if (ApplyProcessStopped)
                {
                    return;
                }

                progressBar1.Value = 0;
                bool validate = true;
                bool unpackError = false;

                // Extract files from setup archive
                foreach (InstallationHelper.WebProjectItem projItem in projList)
                {
                    lblDownload.Text = string.Format(GetString("FormCheck.extractinghotfixes"), projItem.Name);

                    // Indicate progress
                    progressBar1.Value++;
                    Application.DoEvents();

                    // Stop button was clicked
                    if (ApplyProcessStopped)
                    {
                        return;
                    }

                    string extractFolder = TempStorage.PathToSetupFolder(huItem);
                    if (!Directory.Exists(extractFolder))
                    {
                        string exePath = TempStorage.PathToExeSetup(huItem);
                        if (File.Exists(exePath))
                        {
                            if (validate)
                            {
                                // Validate against digitally signed file
                                if (!CheckSetupCertificate(exePath))
                                {
                                    // Ask for proceeding
                                    if (MessageBox.Show(this, GetString("FormCheck.setupfilenotsignedorcorrupted"), GetString("mess.warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                    {
                                        ApplyProcessStopped = true;
                                        return;
                                    }

                                    validate = false;
                                }
                            }

                            // Extract the hotfixes to the folder
                            string unpackMessage = Extract(exePath, extractFolder);
                            if (!unpackError && !string.IsNullOrEmpty(unpackMessage))
                            {
                                if (MessageBox.Show(this, string.Format(GetString("FormCheck.extractingsetupfilefailed"), unpackMessage), GetString("mess.warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                {
                                    ApplyProcessStopped = true;
                                    return;
                                }

                                unpackError = true;
                            }
                        }
                    }
                }

                progressBar1.Maximum = projList.Count + 1;
                progressBar1.Value = 1;

                foreach (InstallationHelper.WebProjectItem projItem in projList)
                {
                    lblDownload.Text = string.Format(GetString("FormCheck.hotfixinginprogress"), projItem.Name);

                    // Stop button was clicked
                    if (ApplyProcessStopped)
                    {
                        return;
                    }

                    string extractFolder = TempStorage.PathToSetupFolder(huItem);
                    if (Directory.Exists(extractFolder))
                    {
                        // Application (the executable) hotfixes or upgrades
                        // NOTE: Setup hotfixes works differently - no executables with hotfix/upgrade in filename are present then
                        string exePath = Directory.GetFiles(extractFolder, "*.exe").FirstOrDefault(f =>
                        {
                            var file = Path.GetFileName(f);
                            return ((file.IndexOf("hotfix", StringComparison.InvariantCultureIgnoreCase) >= 0) || (file.IndexOf("upgrade", StringComparison.InvariantCultureIgnoreCase) >= 0));
                        });
                        if (!string.IsNullOrEmpty(exePath))
                        {
                            try
                            {
                                if (SettingsHelper.TestingMode())
                                {
                                    InstallationHelper.CMSFilesHelper.SetHotfixVersionFile(new InstallationHelper.WebProjectInfo(projItem.Path).WebProjectPath, 0);
                                }

                                try
                                {
                                    // Execute the exe setup for selected path and url
                                    using (var proc = new Process())
                                    {
                                        var args = "";
                                        if (FormMode != FormCheckModeEnum.UpdateFiles)
                                        {
                                            args = QuoteArgument(projItem.Path) + " " + QuoteArgument("-urlpath" + projItem.URL);
                                        }

                                        RunProcess(proc, exePath, args);
                                        WaitForProcess(proc);
                                    }
                                    EnableAllControls(false);
                                }
                                catch (Exception ex)
                                {
                                    Log.LogError("FORMCHECK.Process:Failed to run process.", ex, WinAppFoundation.EventTypeEnum.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.LogError("FORMCHECK.Process:Failed to get executable path.", ex, WinAppFoundation.EventTypeEnum.Error);
                            }
                        }
                    }

                    // Indicate progress
                    progressBar1.Value++;
                    Application.DoEvents();
                }

                // Refresh project (check cells)
                HFTree.RefreshSelectedNode(false);
            }
            finally
            {
                // Clean up the extracted files in any case
                try
                {
                    string path = TempStorage.PathToSetupFolder(huItem);
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                catch
                {
                    // Ignore that the removal failed
                }

                if (ApplyProcessStopped)
                {
                    MessageBox.Show(GetString("FormCheck.applyingstopped"), GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                pnlDownProgress.Hide();
                EnableAllControls(true);
            }
        }


        /// <summary>
        /// Encloses the argument in quotes, escaping inner quotes and backslashes preceding them
        /// </summary>
        /// <param name="argument">Argument value</param>
        private static string QuoteArgument(string argument)
        {
            var result = new StringBuilder("\"");
            int backslashes = 0;

            foreach (char c in argument ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    result.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    result.Append('\\', backslashes);
                }

                result.Append(c);
                backslashes = 0;
            }

            result.Append('\\', backslashes * 2);
            result.Append('"');

            return result.ToString();
        }


        /// <summary>
        /// Runs passed process
        /// </summary>
        private void RunProcess(Process proc, string filePath, string arguments)
        {
            proc.StartInfo.FileName = filePath;
            proc.StartInfo.WorkingDirectory = Path.GetDirectoryName(filePath);

            proc.StartInfo.Arguments = arguments;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.RedirectStandardOutput = false;

            proc.Start();
        }


        /// <summary>
        /// Waits for given process to exit
        /// </summary>
        /// <param name="proc">Process to wait for</param>
        private void WaitForProcess(Process proc)
        {
            EnableAllControls(false);

            try
            {
                while (!proc.WaitForExit(100))
                {
                    Application.DoEvents();

                    // Stop button was clicked
                    if (ApplyProcessStopped)
                    {
                        proc.Kill();
                        proc.WaitForExit();
                        break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                EnableAllControls(true);
            }
        }


        /// <summary>
        /// Extracts files from setup archive, for given version
        /// </summary>
        /// <param name="extractFrom">Path to the exe</param>
        /// <param name="extractTo">Path to the setup directory root</param>
        private string Extract(string extractFrom, string extractTo)
        {
            try
            {
                using (var proc = new Process())
                {
                    Log.LogEvent("FORMCHECK.Extract:Extracting '" + extractFrom + "' to '" + extractTo + "'.", WinAppFoundation.EventTypeEnum.Error);

                    RunProcess(proc, extractFrom, " /verysilent /DIR=\"" + extractTo + "\"");
                    Log.LogEvent("FORMCHECK.Extract:Waiting for process to end.", WinAppFoundation.EventTypeEnum.Error);
                    WaitForProcess(proc);
                }
                EnableAllControls(false);

                Log.LogEvent("FORMCHECK.Extract:Finished.", WinAppFoundation.EventTypeEnum.Error);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.LogError("FORMCHECK.Extract:Failed.", ex, WinAppFoundation.EventTypeEnum.Error);
                return ex.Message;
            }

            return null;
        }


        /// <summary>
        /// Checks if certificate passing setupPath is valid.
        /// </summary>
        private bool CheckSetupCertificate(string setupPath)
        {
            bool result = false;

            try
            {
                Log.LogEvent("FORMCHECK.ValidateSignedSetup:Validating " + "'" + setupPath + "'", WinAppFoundation.EventTypeEnum.Error);

                // The file must be signed, and the signing certificate must chain to a trusted root.
                var cert = System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromSignedFile(setupPath);
                Log.LogEvent("FORMCHECK.ValidateSignedSetup:Certificate loaded", WinAppFoundation.EventTypeEnum.Error);

                if (cert != null)
                {
                    result = new System.Security.Cryptography.X509Certificates.X509Certificate2(cert).Verify();
                }
            }
            catch (Exception ex)
            {
                Log.LogError("FORMCHECK.ValidateSignedSetup:Validation failed.", ex, WinAppFoundation.EventTypeEnum.Error);
            }

            Log.LogEvent("FORMCHECK.ValidateSignedSetup:Result value: " + result, WinAppFoundation.EventTypeEnum.Error);

            return result;
        }


        /// <summary>
        /// Timer tick event for HUItem loading
        /// </summary>
        private void timerLoad_Tick(object sender, EventArgs e)
        {
            if (ThreadLoadHUList.RunnigThreads <= 0)
            {
                timerLoad.Stop();
                try
                {
                    if (ThreadLoadHUList.ServiceFailed)
                    {
                        if (ThreadLoadHUList.LoadedFromFile)
                        {
                            if (MessageBox.Show(this, GetString("FormCheck.servicefailedloadedfromfile"), EVVETIAForm.MainForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                EVVETIAForm.HUList.Clear();
                                lblFailedToConnect.Visible = ThreadLoadHUList.ServiceFailed;
                            }
                        }
                        // No file and upgrade service doesn't respond
                        else
                        {
                            MessageBox.Show(this, GetString("FormCheck.servicefailednotloadedfromfile"), EVVETIAForm.MainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // Ensure nothing refers and show lblFailedToConnect
                            EVVETIAForm.HUList.Clear();
                            lblFailedToConnect.Visible = ThreadLoadHUList.ServiceFailed;
                        }
                    }

                    InitList(ThreadLoadHUList.ServiceFailed);
                }
                finally
                {
                    EnableAllControls(true);
                }
            }
        }


        /// <summary>
        /// Instances selection changed
        /// </summary>
        private void checkProjList1_OnSelectionChanged(object sender, EventArgs e)
        {
            RefreshEnableState();
        }


        /// <summary>
        /// Stops applying (extraction, hotfixing) or downloading
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            ApplyProcessStopped = true;
            ThreadDownload.Stop();

            EnableAllControls(true);
            RefreshEnableState();
        }

        #endregion
    }
}
