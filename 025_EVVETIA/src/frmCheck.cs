/*
 * Lists the hotfixes and upgrades held in a shared list, shows each item's HTML description and
 * the projects it fits, and downloads and runs their setup programs. On load a background loader
 * fills the shared list, using the cache file it is given, and timerLoad polls it before the tree
 * is built; closing the form writes the list back to that file. Selecting a tree node fills the
 * project grid and the description browser, and RefreshEnableState keeps Apply and Download in
 * step with that selection. Download and Apply start a background download that timerDownload or
 * timerApply polls, and the apply path then reaches Process. Process runs on the UI thread and
 * pumps messages so Stop can set ApplyProcessStopped between steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using InstallationHelper;
using EVVETIA.UpgradeService;
using EVVETIA.Properties;

namespace EVVETIA
{
    /// <summary>
    /// The form is built in a mode from FormCheckModeEnum (Check, HotfixUpgrade or UpdateFiles).
    /// UpdateFiles works against the application's own version and has no project grid, while the
    /// other modes work against the projects in ProjectList narrowed by FilterGuids.
    /// </summary>
    public class frmCheck : EVVETIASkinForm
    {
        /// <summary>
        /// Gets or sets whether applying of hotfix or upgrade was stopped.
        /// </summary>
        private bool ApplyProcessStopped { get; set; }

        /// <summary>
        /// List of project guids.
        /// </summary>
        public List<Guid> FilterGuids;

        /// <summary>
        /// Selected mode of form.
        /// </summary>
        private FormCheckModeEnum FormMode;

        /// <summary>
        /// Download thread.
        /// </summary>
        private ThreadDownload threadDownload;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="projList">List of the projects.</param>
        /// <param name="selGuids">Selected project guids.</param>
        /// <param name="mode">Selected mode of form.</param>
        public frmCheck(ProjectList projList, List<Guid> selGuids, FormCheckModeEnum mode)
        {
            // FilterGuids is passed to the tree query and to the per-node project queries, so the
            // projects offered are limited to these guids.
            FilterGuids = selGuids;
            ProjectList = projList;
            FormMode = mode;
            // Controls exist only after InitializeComponent, so the localization and layout
            // changes below must come after it.
            InitializeComponent();

            Localize(lblFailedToConnect);
            Localize(lblAvalableUpgrades);
            Localize(lblProjectsToUpdate);
            Localize(lblUpdateDescription);

            Localize(btnApply, "general.apply");
            Localize(btnClose, "general.close");
            Localize(btnDownload, "general.download");
            Localize(btnStop);

            // UpdateFiles mode has no project grid. Download is hidden and Apply moves into its
            // place, the description panel takes the grid's spot in the top pane, and the bottom
            // pane is collapsed.
            if (mode == FormCheckModeEnum.UpdateFiles)
            {
                btnDownload.Visible = false;
                btnApply.Location = btnDownload.Location;

                Text = GetString(Name + ".titleupdatefiles");
                // Layout is suspended while the panel is reparented and resized, so Panel1 lays
                // out once, at ResumeLayout.
                splitContainer1.Panel1.SuspendLayout();
                ucProjList.Visible = false;

                pnlDescription.Parent = splitContainer1.Panel1;
                pnlDescription.Location = ucProjList.Location;
                pnlDescription.Margin = ucProjList.Margin;
                pnlDescription.Anchor = ucProjList.Anchor;
                pnlDescription.Dock = ucProjList.Dock;
                pnlDescription.Size = new Size(ucProjList.Size.Width, ucProjList.Size.Height);

                splitContainer1.Panel1.ResumeLayout();

                // The designer sets Panel2MinSize to 150, and it is dropped to 0 before the pane
                // is collapsed.
                splitContainer1.Panel2MinSize = 0;
                splitContainer1.Panel2Collapsed = true;
                // The header label over the top pane now sits above the description, so it takes
                // the description caption.
                lblProjectsToUpdate.Text = lblUpdateDescription.Text;
            }

            switch (mode)
            {
                case FormCheckModeEnum.Check:
                    lblTitle.Text = GetString(Name + ".lbltitlecheck");
                    break;
                case FormCheckModeEnum.HotfixUpgrade:
                    Localize(lblTitle);
                    break;
                case FormCheckModeEnum.UpdateFiles:
                    lblTitle.Text = GetString(Name + ".lbltitleupdatefiles");
                    break;
            }

            // Only Check mode lets the user change which projects are checked in the grid.
            ucProjList.SelectionEnabled = (mode == FormCheckModeEnum.Check);

            // Nothing is selected in the tree yet, so this leaves Apply and Download disabled.
            RefreshEnableState();
            HFTree.Focus();
        }

        /// <summary>
        /// Check for new hiufixes and/or upgrades and display in the tree.
        /// </summary>
        private void InitTree()
        {
            // FormCheck_Load replaces the list with an empty one, and it is filled in the
            // background. With an empty list the tree is left untouched, and InitList then finds
            // no nodes.
            if (EVVETIAForm.HUList.Count <= 0)
            {
                return;
            }

            List<Guid> usefulItemsList = null;
            if (FormMode == FormCheckModeEnum.UpdateFiles)
            {
                // UpdateFiles mode keeps the items newer than the running application's major and
                // minor version.
                usefulItemsList = EVVETIAForm.HUList.SelectNewerItems(EVVETIAMajorVersion, EVVETIAMinorVersion, true, false);
            }
            else
            {
                // Other modes ask the list which hotfixes and upgrades fit the projects chosen by
                // FilterGuids.
                usefulItemsList = EVVETIAForm.HUList.AvailableUpgradeHotfix(ProjectList.SelectItems(FilterGuids, true));
            }

            HFTree.Clear();

            HUItem hotfixUpgradeItem = null;
            for (int i = 0; i < EVVETIAForm.HUList.Count; i++)
            {
                hotfixUpgradeItem = EVVETIAForm.HUList[i];
                if (hotfixUpgradeItem == null)
                {
                    continue;
                }

                // A null filter list shows every item. Otherwise only items whose guid is in the
                // list get a node.
                if (usefulItemsList == null || usefulItemsList.Contains(hotfixUpgradeItem.GUID))
                {
                    // A hotfix node carries one version and an upgrade node carries a from and a
                    // to version. The tree places each node itself through InsertNode.
                    if (hotfixUpgradeItem is HotfixItem)
                    {
                        HotfixItem hotfixItem = (HotfixItem) hotfixUpgradeItem;
                        HotfixTreeView.HotfixNode node = new HotfixTreeView.HotfixNode(hotfixItem.Version, hotfixItem.DisplayName, hotfixItem.GUID);

                        HFTree.InsertNode(node);
                    }

                    if (hotfixUpgradeItem is UpgradeItem)
                    {
                        UpgradeItem upgradeItem = (UpgradeItem) hotfixUpgradeItem;
                        HotfixTreeView.UpgradeNode node = new HotfixTreeView.UpgradeNode(upgradeItem.FromVersion, upgradeItem.ToVersion, upgradeItem.DisplayName, upgradeItem.GUID);

                        HFTree.InsertNode(node);
                    }
                }
            }

            // UpdateFiles mode opens the whole tree; other modes open only the first level.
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
        /// Show description of selected hotfix on the panel a
        /// projects for selected hotfix on check grom.
        /// </summary>
        /// <param name="node">Selected node.</param>
        private void HFTree_OnHotfixNodeSelected(HotfixTreeView.HotfixNode node, bool dummyRefresh)
        {
            // The node holds only a guid, so the item is looked up again in the shared list. A
            // guid that is missing, or that names an upgrade, leaves the view unchanged.
            HUItem hotfixUpgradeItem = EVVETIAForm.HUList.SelectItem(node.GUID);
            if (hotfixUpgradeItem == null || !(hotfixUpgradeItem is HotfixItem))
            {
                return;
            }

            HotfixItem hotfixItem = (HotfixItem) hotfixUpgradeItem;

            // The description is fetched from the upgrade web service once and cached on the item.
            // A failed fetch is only logged, which leaves the description empty, so the next
            // selection tries again.
            if (string.IsNullOrEmpty(hotfixItem.Description))
            {
                try
                {
                    using (CMSUpgradeServiceSoapClient webService = new CMSUpgradeServiceSoapClient())
                    {
                        HotfixListItemAdditionalInfo additionalInfo = webService.GeHotfixAdditionalInfo(hotfixItem.DocumentID);

                        hotfixItem.Description = additionalInfo.Description;
                    }
                }
                catch (Exception ex)
                {
                    Log.LogSilentError("FROMCheck.OnHotfixNodeSelected: Failed to load additional info.", ex);
                }
            }

            if (ProjectList != null)
            {
                // The grid is offered the filtered projects selected by the hotfix's major and
                // minor version and its AvailableOnlyFor value.
                var projList = ProjectList.SelectHotfixItems(hotfixItem.MajorVersion,
                    hotfixItem.MinorVersion, hotfixItem.AvailableOnlyFor, FilterGuids);

                // With dummyRefresh set, the grid's currently checked guids are handed back to
                // RefreshItems together with the new list; otherwise null is passed.
                ucProjList.RefreshItems(projList, hotfixItem, dummyRefresh ? ucProjList.GetSelectedGuidsFromGrid() : null);
            }

            SetHTMLText(hotfixItem.Description);
            // This runs after RefreshItems, so the button state reflects the new grid item count.
            RefreshEnableState();
        }

        /// <summary>
        /// Set correct font style using style definition string.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <returns>Update formated text.</returns>
        private string SetFonts(string text)
        {
            // Null or empty input becomes an empty string, which then takes the wrapping branch
            // below.
            if (string.IsNullOrEmpty(text))
            {
                text = string.Empty;
            }

            // These positions choose the branch. If neither "<html" nor "<body" is found, the text
            // is treated as a fragment. If "<head>" is found, the style can go inside it.
            int markContentPos = text.IndexOf("<html");
            int bodyPos = text.IndexOf("<body");
            int headPos = text.IndexOf("<head>");

            if (string.IsNullOrEmpty(text))
            {
                text = string.Empty;
            }

            // The style block sets the default font, size and background for the description
            // browser.
            const string styleStr = "<style type=\"text/css\"><!-- body { font-family:sans-serif,arial; font-size:12px; background-color:#F8F8F8; } --></style>";
            // For the text "New options", the result is <html><body><head>, then the style block,
            // then </head>New options</body></html>.
            if ((markContentPos < 0) && (bodyPos < 0))
            {
                // No <html> or <body> tag, add <header> with our style and enlose all text by <html><body>
                return "<html><body><head>" + styleStr + "</head>" + text + "</body></html>";
            }
            else
            {
                // Adding 6 skips the six characters of "<head>", so "<html><head><title>" becomes
                // "<html><head>" + style + "<title>". HTML that has "<html" or "<body" but no
                // "<head>" is returned unchanged.
                if (headPos >= 0)
                {
                    // Content has header, we will insert our styles at the end of header
                    text = text.Insert(headPos + 6, styleStr);
                }

                // it's already HTML content
                return text;
            }
        }

        /// <summary>
        /// Set html text to browser in description panel.
        /// </summary>
        /// <param name="text">Text.</param>
        private void SetHTMLText(string text)
        {
            try
            {
                text = SetFonts(text);

                // Once the browser has a document, that document is reopened and rewritten in
                // place. Before the first document exists, DocumentText is set instead.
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
                Log.LogSilentError("FORMCHECK.SetHTMLText:Failed to set description to textbox (browser).", ex);
            }
        }

        /// <summary>
        /// Show description of selected upgrade on the panel a projects for selected upgrade on check grom.
        /// </summary>
        /// <param name="node">Selected node.</param>
        private void hotfixTreeView1_OnUpgradeNodeSelected(HotfixTreeView.UpgradeNode node, bool dummyRefresh)
        {
            // This follows the same lookup as the hotfix handler, and it ignores items that are
            // not upgrades.
            HUItem hotfixUpgradeItem = EVVETIAForm.HUList.SelectItem(node.GUID);
            if (hotfixUpgradeItem == null || !(hotfixUpgradeItem is UpgradeItem))
            {
                return;
            }

            UpgradeItem upgradeItem = (UpgradeItem) hotfixUpgradeItem;

            // Unlike the hotfix path, this refetches only while Description is null, so an empty
            // description returned by the service is kept. Any fetch error is swallowed.
            if (upgradeItem.Description == null)
            {
                try
                {
                    CMSUpgradeServiceSoapClient webService = new CMSUpgradeServiceSoapClient();
                    UpgradeListItemAdditionalInfo additionalInfo = webService.GeUpgradeDescription(upgradeItem.DocumentID);

                    upgradeItem.Description = additionalInfo.Description;
                }
                catch
                {
                }
            }

            if (ProjectList != null)
            {
                // Upgrade projects are chosen by the upgrade's FromVersion and AvailableOnlyFor
                // value, within FilterGuids.
                var projList = ProjectList.SelectUpgradeItems(upgradeItem.FromVersion,
                    upgradeItem.AvailableOnlyFor, FilterGuids);

                ucProjList.RefreshItems(projList, upgradeItem, dummyRefresh ? ucProjList.GetSelectedGuidsFromGrid() : null);
            }

            SetHTMLText(upgradeItem.Description);
            RefreshEnableState();
        }

        /// <summary>
        /// Show the list of projects for selected branch node.
        /// </summary>
        /// <param name="node">Selected node.</param>
        private void hotfixTreeView1_OnHotfixBranchSelected(HotfixTreeView.HotfixBranch node, bool dummyRefresh)
        {
            // Branch and version nodes have no description. Passing null gives an empty wrapped
            // page through SetFonts, and the grid is filled from the node's children.
            SetHTMLText(null);
            ucProjList.GetChildren(node);
            RefreshEnableState();
        }

        /// <summary>
        /// Show the list of projects to update for selected hotfixing version node.
        /// </summary>
        /// <param name="node">Selected node.</param>
        private void hotfixTreeView1_OnHotfixMajorVersionSelected(HotfixTreeView.HotfixMajorVersion node, bool dummyRefresh)
        {
            SetHTMLText(null);
            ucProjList.GetChildren(node);
            RefreshEnableState();
        }

        /// <summary>
        /// Show the list of projects to update for selected upgrade branch node.
        /// </summary>
        /// <param name="node">Selected node.</param>
        private void hotfixTreeView1_OnUpgradeBranchSelected(HotfixTreeView.UpgradeBranch node, bool dummyRefresh)
        {
            SetHTMLText(null);
            ucProjList.GetChildren(node);
            RefreshEnableState();
        }

        /// <summary>
        /// This is the outcome of Download. NotNeeded lets the caller go on applying, ThreadStarted
        /// means a timer finishes the work later, and UnableToRun means a download thread is
        /// already running.
        /// </summary>
        public enum DownloadResultEnum
        {
            NotNeeded = 0,
            ThreadStarted = 1,
            UnableToRun = 2
        }

        /// <summary>
        /// Returns list of paths to exe setup files.
        /// </summary>
        /// <param name="forceDownload">Force download of setups which have been already downloaded.</param>
        private List<FromToPair> GetDownloadList(bool forceDownload, List<ProjectItem> projList)
        {
            // The target item is the node selected in the tree. An unknown or empty guid returns
            // null rather than an empty list, so callers check for both.
            var huItem = EVVETIAForm.HUList.SelectItem(HFTree.GetSelectedGUID());
            if (huItem == null || huItem.GUID == Guid.Empty)
            {
                return null;
            }

            string fileName;

            List<FromToPair> downloadList = new List<FromToPair>();
            foreach (var proj in projList)
            {
                // A setup is queued when it has not yet been downloaded for this item, .NET
                // version and project, or always when forceDownload is set.
                if (!TempStorage.ExeSetupDownloaded(huItem, proj.NetVersion, proj) || forceDownload)
                {
                    fileName = TempStorage.PathToExeToWeb(huItem, proj.NetVersion, proj);
                    // Projects whose web path is the same are queued once, so several projects
                    // resolving to one path give a single entry that carries the first project's
                    // guid.
                    if (downloadList.FindIndex((FromToPair ftp) => ftp.From == fileName) < 0)
                    {
                        // Each entry pairs the project guid with the web source path and the local
                        // setup path the file is saved to.
                        downloadList.Add(new FromToPair(proj.GUID, fileName,
                                                       TempStorage.PathToExeSetup(huItem, proj.NetVersion, proj)));
                    }
                }
            }

            return downloadList;
        }

        /// <summary>
        /// Apply or Apply upgrade.
        /// </summary>
        private void ApplyHotfix(bool doNotCheckDownload)
        {
            // The button and the post-download callback both read the tree selection, so the node
            // selected when a download ends is the one applied.
            var huItem = EVVETIAForm.HUList.SelectItem(HFTree.GetSelectedGUID());
            List<ProjectItem> projList = null;

            if (FormMode == FormCheckModeEnum.UpdateFiles)
            {
                HotfixItem hotfixItem = (HotfixItem) huItem;
                // UpdateFiles mode has no grid, so a single ProjectItem is built from the hotfix's
                // major version, with NETVersionEnum.All and a new guid, and the setup paths are
                // resolved from it.
                ProjectItem pi = new ProjectItem(null, null, hotfixItem.MajorVersion, DateTime.Now, 0, null, Guid.NewGuid(), NETVersionEnum.All, false);
                projList = new List<ProjectItem>();
                projList.Add(pi);
            }
            else
            {
                // Other modes apply the item to the projects checked in the grid.
                projList = ProjectList.SelectItems(ucProjList.GetSelectedGuidsFromGrid(), false);
            }

            // doNotCheckDownload is true only when Timer calls back after a download, so the user
            // is not asked a second time.
            if (!doNotCheckDownload)
            {
                var downloadList = GetDownloadList(false, projList);
                if (downloadList != null && downloadList.Count > 0)
                {
                    // When some setups are missing, the user may download them first. Answering No
                    // goes straight on to Process, which skips projects whose setup file is
                    // absent.
                    if (MessageBox.Show(this, GetString("main.doyouwanttodownload"), GetString("main.titleconfirm"),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // ThreadStarted returns here, and timerApply later calls this method again
                        // with doNotCheckDownload set to true. UnableToRun also returns, and
                        // nothing is applied.
                        switch (Download(timerApply, false, projList))
                        {
                            case DownloadResultEnum.NotNeeded:
                                break;
                            case DownloadResultEnum.ThreadStarted:
                            case DownloadResultEnum.UnableToRun:
                                return;
                        }
                    }
                }
            }

            // Nothing runs without a selected item and at least one project.
            if (huItem != null && huItem.GUID != Guid.Empty && projList != null && projList.Count > 0)
            {
                Process(projList, huItem);
            }
        }

        /// <summary>
        /// Apply hotfix or upgrade.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyHotfix(false);
        }

        private DownloadResultEnum Download(Timer timer, bool askForForceDownload, List<ProjectItem> projList)
        {
            // The queue is built without forcing, so only missing setups are fetched.
            var downloadList = GetDownloadList(false, projList);
            // From the Download button, when nothing is missing, the user may download everything
            // again. Declining returns NotNeeded.
            if (askForForceDownload && (downloadList == null || downloadList.Count == 0))
            {
                if (MessageBox.Show(GetString("frmcheck.nofilesneeded"), GetString("mess.confirmation"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    downloadList = GetDownloadList(true, projList);
                }
                else
                {
                    return DownloadResultEnum.NotNeeded;
                }
            }

            if (downloadList != null && downloadList.Count > 0)
            {
                // RunningThreads is static, so only one download runs at a time. A second request
                // gets UnableToRun, and no message is shown.
                if (ThreadDownload.RunningThreads <= 0)
                {
                    threadDownload = new ThreadDownload();
                    threadDownload.RunAsync(downloadList);
                    // The timer passed in decides what follows: timerDownload only refreshes the
                    // node, while timerApply goes on to apply.
                    timer.Start();
                    return DownloadResultEnum.ThreadStarted;
                }

                return DownloadResultEnum.UnableToRun;
            }

            // A null or empty queue, such as when no item is selected in the tree, also counts as
            // NotNeeded.
            return DownloadResultEnum.NotNeeded;
        }

        /// <summary>
        /// Download hotfix or upgrade.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            Download(timerDownload, true, ProjectList.SelectItems(ucProjList.GetSelectedGuidsFromGrid(), false));
        }

        /// <summary>
        /// Enable and disable controls.
        /// </summary>
        private void RefreshEnableState()
        {
            // Apply needs a hotfix or upgrade leaf node and at least one project in the grid,
            // except in UpdateFiles mode, which has no grid. Download always needs grid items.
            btnApply.Enabled = (HFTree.SelectedNode is HotfixTreeView.HotfixNode || HFTree.SelectedNode is HotfixTreeView.UpgradeNode) &&
                               (ucProjList.GetItemsCount() > 0 || FormMode == FormCheckModeEnum.UpdateFiles);
            btnDownload.Enabled = (HFTree.SelectedNode is HotfixTreeView.HotfixNode || HFTree.SelectedNode is HotfixTreeView.UpgradeNode) &&
                                  ucProjList.GetItemsCount() > 0;
            
        }

        /// <summary>
        /// Enable or disables all controls.
        /// </summary>
        /// <param name="enable">Enable controls?</param>
        private void EnableAllControls(bool enable)
        {
            // btnStop is not toggled here, so it stays usable while everything else is locked
            // during a download or apply.
            btnApply.Enabled = enable;
            btnDownload.Enabled = enable;
            btnClose.Enabled = enable;
            HFTree.Enabled = enable;
            ucProjList.Enabled = enable;

            // Enabling hands back to RefreshEnableState, so Apply and Download return to what the
            // selection allows instead of staying on.
            if (enable)
            {
                RefreshEnableState();
            }
        }

        /// <summary>
        /// This is the shared tick handler for timerDownload and timerApply. It mirrors
        /// ThreadDownload progress and decides what follows once the last thread ends.
        /// </summary>
        private void Timer(Timer timer)
        {
            // The first tick shows the progress panel and locks the form; later ticks only update
            // the bar.
            if (!pnlDownProgress.Visible)
            {
                pnlDownProgress.Show();
                lblDownload.Text = GetString("main.downloading");
                EnableAllControls(false);
            }

            // The maximum is one more than the item count. For example, 3 files give a maximum of
            // 4, so with all 3 processed the bar stands at 3 of 4.
            if (progressBar1.Maximum != ThreadDownload.TotalItems + 1)
            {
                progressBar1.Maximum = ThreadDownload.TotalItems + 1;
            }

            if (progressBar1.Value != ThreadDownload.ProcessedItems)
            {
                progressBar1.Value = ThreadDownload.ProcessedItems;
            }

            // Zero running threads means the download has ended, with or without errors.
            if (ThreadDownload.RunningThreads == 0)
            {
                timer.Stop();
                pnlDownProgress.Hide();
                EnableAllControls(true);
                // Which timer ticked tells whether the download was started by Apply or by
                // Download.
                bool apply = (timer == timerApply);

                // On errors, the failure dialog shows the download log. If the user does not
                // continue, the node is refreshed and nothing is applied.
                if (ThreadDownload.ErrorOccurred)
                {
                    using (frmDownloadFailed frmDownload = new frmDownloadFailed(ThreadDownload.DownloadLog.ToString(), apply))
                    {
                        frmDownload.ShowDialog();
                        if (!frmDownload.ContinueResult)
                        {
                            HFTree.RefreshSelectedNode(false);
                            return;
                        }
                    }
                }

                // After a download started by Apply, ApplyHotfix runs again with the download
                // check skipped. A plain download only refreshes the selected node, passing true.
                if (apply)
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
        /// Ticking timer for Download.
        /// </summary>
        private void timerDownload_Tick(object sender, EventArgs e)
        {
            Timer(timerDownload);
        }

        /// <summary>
        /// Ticking timer for ApplyHotfix.
        /// </summary>
        private void timerApply_Tick(object sender, EventArgs e)
        {
            Timer(timerApply);
        }

        /// <summary>
        /// Form is closing.
        /// </summary>
        private void FormCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The loaded list is written to the cache file that the loader is given on the next
            // load. An empty or null list is not written, and write errors are ignored.
            if (EVVETIAForm.HUList != null && EVVETIAForm.HUList.Count > 0)
            {
                try
                {
                    // The file's folder is created first so that Serialize can write to that path.
                    TempStorage.CreatePathForFile(TempStorage.HotfixUpgradesFile);
                    EVVETIAForm.HUList.Serialize(TempStorage.HotfixUpgradesFile);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Load form.
        /// </summary>
        private void FormCheck_Load(object sender, EventArgs e)
        {
            // A fresh empty list replaces the shared one before the loader fills it. The form
            // stays locked until timerLoad_Tick sees the loader finish.
            EVVETIAForm.HUList = new HotfixUpgradeList();
            EnableAllControls(false);

            // The loader receives the cache file path along with the list. Its ServiceFailed and
            // LoadedFromFile flags are read later in timerLoad_Tick.
            ThreadLoadHUList threadLoadHUList = new ThreadLoadHUList();
            threadLoadHUList.RunAsync(EVVETIAForm.HUList, TempStorage.HotfixUpgradesFile);
            timerLoad.Start();

            HFTree.Focus();
        }

        private void InitList(bool doNotShowInfo)
        {
            // The grid is given the same list the tree is built from.
            ucProjList.HUList = EVVETIAForm.HUList;
            InitTree();
            // This hides the loading image once the tree has been built.
            pictureBox1.Hide();

            // doNotShowInfo carries the service-failed flag, so the no-updates message is skipped
            // when the user has already been told of the failure.
            if (!doNotShowInfo)
            {
                if (HFTree.Nodes == null || HFTree.Nodes.Count <= 0)
                {
                    // There is no upgrade
                    MessageBox.Show(this,
                                    GetString("frmcheck.nonewhotfixesorupgradesavailable"),
                                    Application.ProductName);
                }
            }
        }

        /// <summary>
        /// Double click on project in grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="guid"></param>
        private void checkProjList1_OnCellDoubleClick(object sender, Guid guid)
        {
            // Double-clicking a project row moves the tree selection to the node whose guid the
            // grid reports, when such a node exists.
            var node = HFTree.GetNodeByGUID(guid);
            if (node != null)
            {
                HFTree.SelectedNode = node;
            }
        }

        /// <summary>
        /// Apply the selected hotfix or upgrade to selected projects.
        /// </summary>
        private void Process(List<ProjectItem> projList, HUItem huItem)
        {
            try
            {
                // The stop flag is reset for this run. btnStop_Click sets it, and each phase
                // checks it between projects.
                ApplyProcessStopped = false;
                EnableAllControls(false);

                // Phase one deletes setup folders left from earlier runs, so extraction starts
                // from empty folders.
                pnlDownProgress.Show();
                lblDownload.Text = GetString("frmcheck.deletingextractedhotfixes");
                // For 2 projects the maximum is 3, and this loop brings the value to 2.
                progressBar1.Maximum = projList.Count + 1;
                progressBar1.Value = 0;
                try
                {
                    foreach (ProjectItem proj in projList)
                    {
                        progressBar1.Value++;
                        // DoEvents keeps the form painting and lets a Stop click run, because this
                        // whole method runs on the UI thread.
                        Application.DoEvents();
                        string setupFolder = TempStorage.PathToSetupFolder(huItem, proj.NetVersion, proj);
                        if (Directory.Exists(setupFolder))
                        {
                            Directory.Delete(setupFolder, true);
                        }
                    }
                }
                catch
                {
                    // Any delete failure ends the run here. The finally block below still cleans
                    // up and unlocks the form.
                    MessageBox.Show(GetString("frmcheck.deletingtemporarystoragefailed"),
                                    GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (ApplyProcessStopped)
                {
                    return;
                }

                // Phase two extracts each project's downloaded setup into its folder. A project
                // with no downloaded file gets no folder and is skipped when programs are run.
                progressBar1.Value = 0;
                foreach (ProjectItem proj in projList)
                {
                    lblDownload.Text = String.Format(GetString("frmcheck.extractinghotfixes"), proj.Name);
                    progressBar1.Value++;
                    Application.DoEvents();
                    if (ApplyProcessStopped)
                    {
                        return;
                    }

                    string setupFolder = TempStorage.PathToSetupFolder(huItem, proj.NetVersion, proj);
                    // A folder that already exists is not extracted again, such as when several
                    // projects resolve to the same folder.
                    if (!Directory.Exists(setupFolder))
                    {
                        string fileName = TempStorage.PathToExeSetup(huItem, proj.NetVersion, proj);
                        if (File.Exists(fileName))
                        {
                            Extract(fileName, setupFolder);
                        }
                    }
                }

                // Phase three starts the bar at 1 and adds one per project, so 2 projects end at
                // 3, the maximum.
                progressBar1.Maximum = projList.Count + 1;
                progressBar1.Value = 1;
                foreach (ProjectItem proj in projList)
                {
                    lblDownload.Text = String.Format(GetString("frmcheck.hotfixinginprogress"), proj.Name);
                    if (ApplyProcessStopped)
                    {
                        return;
                    }
                    string setupFolder = TempStorage.PathToSetupFolder(huItem, proj.NetVersion, proj);
                    if (Directory.Exists(setupFolder))
                    {
                        // The first .exe whose file name contains "hotfix" or "upgrade", ignoring
                        // case, is the one run. A folder with no such file is skipped.
                        string[] files = Directory.GetFiles(setupFolder, "*.exe");

                        string runFile = null;
                        if (files != null && files.Length > 0)
                        {
                            foreach (string fileName in files)
                            {
                                string name = Path.GetFileName(fileName);

                                if ((name.IndexOf("hotfix", StringComparison.InvariantCultureIgnoreCase) >= 0)
                                    || (name.IndexOf("upgrade", StringComparison.InvariantCultureIgnoreCase) >= 0))
                                {
                                    runFile = fileName;
                                    break;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(runFile))
                        {
                            string basePath = null;

                            try
                            {
                                FileInfo exeInfo = new FileInfo(Application.ExecutablePath);
                                basePath = exeInfo.DirectoryName;
                                // In testing mode, the project's hotfix version file is set to 0
                                // before the program runs.
                                if (SettingsHelper.TestingMode())
                                {
                                    FilesHelper.SetHotfixVersionFile(proj.Path, 0);
                                }

                                try
                                {
                                    using (Process process = new Process())
                                    {
                                        // UpdateFiles mode passes only the quoted base path. Other
                                        // modes pass the quoted project path, then "-basepath" and
                                        // "-urlpath", each joined directly to its value inside one
                                        // pair of quotes.
                                        if (FormMode == FormCheckModeEnum.UpdateFiles)
                                        {
                                            RunProcess(process, runFile, "\"-basepath" + basePath + "\"");
                                        }
                                        else
                                        {
                                            RunProcess(process, runFile, "\"" + proj.Path + "\" \"-basepath" + basePath + "\" \"-urlpath" + proj.URL +
                                                         "\"");
                                        }
                                        // WaitForProcess returns on exit or Stop and re-enables
                                        // the form, so the next line locks it again for the
                                        // remaining projects.
                                        WaitForProcess(process);
                                        EnableAllControls(false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure to start or wait is logged, and the loop moves on
                                    // to the next project.
                                    Log.LogError("FORMCHECK.Process:Failed to run process.", ex);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.LogError("FORMCHECK.Process:Failed to get executable path.", ex);
                            }
                        }
                    }

                    progressBar1.Value++;
                    Application.DoEvents();
                }

                HFTree.RefreshSelectedNode(false);
            }
            finally
            {
                // Cleanup runs on every exit, including Stop and early returns, and deletes each
                // extracted folder. Delete errors are ignored.
                try
                {
                    foreach (ProjectItem proj in projList)
                    {
                        string setupFolder = TempStorage.PathToSetupFolder(huItem, proj.NetVersion, proj);
                        if (Directory.Exists(setupFolder))
                        {
                            Directory.Delete(setupFolder, true);
                        }
                    }
                }
                catch
                {
                    // Do nothing
                }

                // A stopped run is reported only after cleanup, and the form is unlocked last.
                if (ApplyProcessStopped)
                {
                    MessageBox.Show(GetString("frmcheck.applyingstopped"),
                                    GetString("mess.information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                pnlDownProgress.Hide();
                EnableAllControls(true);
            }
        }

        /// <summary>
        /// Starts the program directly, without the shell and without a window, and returns at once
        /// without waiting.
        /// </summary>
        private void RunProcess(Process proc, string filePath, string arguments)
        {
            proc.StartInfo.FileName = filePath;
            // The working directory is the program's own folder, so relative paths inside it
            // resolve next to the extracted files.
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
        /// Wait for process and verify ApplyProcessStopped.
        /// </summary>
        private void WaitForProcess(Process proc)
        {
            EnableAllControls(false);
            try
            {
                // Polling every 100 ms instead of blocking keeps the form responsive and lets a
                // Stop click be seen.
                while (!proc.WaitForExit(100))
                {
                    Application.DoEvents();

                    // On Stop, the process is killed and waited for, so it has exited before
                    // Process deletes the setup folders.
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
                // Do nothing
            }
            finally
            {
                // The form is always re-enabled here, which is why callers lock it again
                // afterward.
                EnableAllControls(true);
            }
        }

        /// <summary>
        /// Extract files from exe setup using project specific parameters.
        /// </summary>
        /// <param name="extractFrom">Setup file name.</param>
        /// <param name="extractTo">Target directory.</param>
        private void Extract(string extractFrom, string extractTo)
        {
            Process proc = new Process();
            // Runs the setup file with a silent switch and a /DIR target, so its contents are
            // unpacked into extractTo.
            RunProcess(proc, extractFrom, " /verysilent /DIR=\"" + extractTo + "\"");

            WaitForProcess(proc);
            // Controls are locked again because WaitForProcess unlocked them while Process is
            // still running.
            EnableAllControls(false);

            DialogResult = DialogResult.OK;
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // RunnigThreads is static on the loader, and this tick keeps waiting until no loader
            // thread is left.
            if (ThreadLoadHUList.RunnigThreads <= 0)
            {
                timerLoad.Stop();

                try
                {
                    // If the service failed but a cached list was loaded, the user chooses whether
                    // to use it, and No clears the list and shows the failure label. Without a
                    // cached list, the user is told, and the list is cleared.
                    if (ThreadLoadHUList.ServiceFailed)
                    {
                        if (ThreadLoadHUList.LoadedFromFile)
                        {
                            if (MessageBox.Show(this,
                                            (GetString("frmcheck.servicefailedloadedfromfile")),
                                            Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                EVVETIAForm.HUList.Clear();
                                lblFailedToConnect.Visible = ThreadLoadHUList.ServiceFailed;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this,
                                            (GetString("frmcheck.servicefailednotloadedfromfile")),
                                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            EVVETIAForm.HUList.Clear();
                            lblFailedToConnect.Visible = ThreadLoadHUList.ServiceFailed;
                        }
                    }

                    // The tree is built in every case; when the service failed, the no-updates
                    // message is suppressed.
                    InitList(ThreadLoadHUList.ServiceFailed);
                }
                finally
                {
                    // The form is unlocked even if building the tree throws.
                    EnableAllControls(true);
                }
            }
        }

        /// <summary>
        /// Checking or unchecking projects can change whether Apply and Download are allowed.
        /// </summary>
        private void checkProjList1_OnSelectionChanged(object sender, EventArgs e)
        {
            RefreshEnableState();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // This only sets the flag and unlocks the form. Process and WaitForProcess act on the
            // flag at their next check, and WaitForProcess kills a running program.
            ApplyProcessStopped = true;
            EnableAllControls(true);
            RefreshEnableState();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the designer container that the three timers are created in, so
            // disposing it disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheck));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblFailedToConnect = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ucProjList = new CheckProjList();
            this.HFTree = new HotfixTreeView();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.txtDescription = new System.Windows.Forms.WebBrowser();
            this.pnlLabelDescription = new System.Windows.Forms.Panel();
            this.lblUpdateDescription = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.timerDownload = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.pnlDownProgress = new System.Windows.Forms.Panel();
            this.lblDownload = new System.Windows.Forms.Label();
            this.timerApply = new System.Windows.Forms.Timer(this.components);
            this.pnlFormDescription = new System.Windows.Forms.Panel();
            this.lblProjectsToUpdate = new System.Windows.Forms.Label();
            this.lblAvalableUpgrades = new System.Windows.Forms.Label();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.pnlLabelDescription.SuspendLayout();
            this.pnlDownProgress.SuspendLayout();
            this.pnlFormDescription.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainer1.Location = new System.Drawing.Point(0, 100);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblFailedToConnect);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel1.Controls.Add(this.ucProjList);
            this.splitContainer1.Panel1.Controls.Add(this.HFTree);
            this.splitContainer1.Panel1MinSize = 150;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlDescription);
            this.splitContainer1.Panel2.Controls.Add(this.pnlLabelDescription);
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(892, 425);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 2;
            // 
            // lblFailedToConnect
            // 
            this.lblFailedToConnect.AutoSize = true;
            this.lblFailedToConnect.BackColor = System.Drawing.Color.White;
            this.lblFailedToConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFailedToConnect.ForeColor = System.Drawing.Color.Red;
            this.lblFailedToConnect.Location = new System.Drawing.Point(28, 77);
            this.lblFailedToConnect.Name = "lblFailedToConnect";
            this.lblFailedToConnect.Size = new System.Drawing.Size(116, 13);
            this.lblFailedToConnect.TabIndex = 4;
            this.lblFailedToConnect.Text = "lblFailedToConnect";
            this.lblFailedToConnect.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = global::EVVETIA.Properties.Resources.ajax_loader;
            this.pictureBox1.Location = new System.Drawing.Point(103, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 39);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // ucProjList
            // 
            this.ucProjList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucProjList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucProjList.Location = new System.Drawing.Point(249, 0);
            this.ucProjList.Name = "ucProjList";
            this.ucProjList.SelectionEnabled = false;
            this.ucProjList.Size = new System.Drawing.Size(643, 250);
            this.ucProjList.TabIndex = 8;
            this.ucProjList.OnCellDoubleClick += new CheckCellDoubleClick(this.checkProjList1_OnCellDoubleClick);
            this.ucProjList.OnSelectionChanged += new System.EventHandler(this.checkProjList1_OnSelectionChanged);
            // 
            // HFTree
            // 
            this.HFTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HFTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.HFTree.FullRowSelect = true;
            this.HFTree.HideSelection = false;
            this.HFTree.Location = new System.Drawing.Point(0, 0);
            this.HFTree.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.HFTree.Name = "HFTree";
            this.HFTree.Size = new System.Drawing.Size(249, 250);
            this.HFTree.TabIndex = 2;
            this.HFTree.OnHotfixBranchSelected += new HotfixBranchSelected(this.hotfixTreeView1_OnHotfixBranchSelected);
            this.HFTree.OnUpgradeBranchSelected += new UpgradeBranchSelected(this.hotfixTreeView1_OnUpgradeBranchSelected);
            this.HFTree.OnHotfixMajorVersionSelected += new HotfixMajorVersionSelected(this.hotfixTreeView1_OnHotfixMajorVersionSelected);
            this.HFTree.OnHotfixNodeSelected += new HotfixNodeSelected(this.HFTree_OnHotfixNodeSelected);
            this.HFTree.OnUpgradeNodeSelected += new UpgradeNodeSelected(this.hotfixTreeView1_OnUpgradeNodeSelected);
            // 
            // pnlDescription
            // 
            this.pnlDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDescription.Controls.Add(this.txtDescription);
            this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription.Location = new System.Drawing.Point(0, 22);
            this.pnlDescription.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new System.Drawing.Size(892, 150);
            this.pnlDescription.TabIndex = 10;
            // 
            // txtDescription
            // 
            this.txtDescription.AllowNavigation = false;
            this.txtDescription.AllowWebBrowserDrop = false;
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.IsWebBrowserContextMenuEnabled = false;
            this.txtDescription.Location = new System.Drawing.Point(0, 0);
            this.txtDescription.MinimumSize = new System.Drawing.Size(20, 20);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(890, 148);
            this.txtDescription.TabIndex = 9;
            this.txtDescription.WebBrowserShortcutsEnabled = false;
            // 
            // pnlLabelDescription
            // 
            this.pnlLabelDescription.BackColor = System.Drawing.Color.White;
            this.pnlLabelDescription.BackgroundImage = global::EVVETIA.Properties.Resources.formcheck_labels_bg;
            this.pnlLabelDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLabelDescription.Controls.Add(this.lblUpdateDescription);
            this.pnlLabelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLabelDescription.Location = new System.Drawing.Point(0, 0);
            this.pnlLabelDescription.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLabelDescription.Name = "pnlLabelDescription";
            this.pnlLabelDescription.Size = new System.Drawing.Size(892, 22);
            this.pnlLabelDescription.TabIndex = 11;
            // 
            // lblUpdateDescription
            // 
            this.lblUpdateDescription.AutoSize = true;
            this.lblUpdateDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUpdateDescription.Location = new System.Drawing.Point(3, 4);
            this.lblUpdateDescription.Name = "lblUpdateDescription";
            this.lblUpdateDescription.Size = new System.Drawing.Size(125, 13);
            this.lblUpdateDescription.TabIndex = 1;
            this.lblUpdateDescription.Text = "lblUpdateDescription";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(804, 13);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 27);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(714, 13);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 27);
            this.btnDownload.TabIndex = 6;
            this.btnDownload.Text = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(623, 13);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 27);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // timerDownload
            // 
            this.timerDownload.Tick += new System.EventHandler(this.timerDownload_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar1.Location = new System.Drawing.Point(3, 18);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(156, 23);
            this.progressBar1.TabIndex = 8;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Location = new System.Drawing.Point(165, 18);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(61, 23);
            this.btnStop.TabIndex = 9;
            this.btnStop.Text = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // pnlDownProgress
            // 
            this.pnlDownProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlDownProgress.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background_infopanel;
            this.pnlDownProgress.Controls.Add(this.lblDownload);
            this.pnlDownProgress.Controls.Add(this.progressBar1);
            this.pnlDownProgress.Controls.Add(this.btnStop);
            this.pnlDownProgress.Location = new System.Drawing.Point(3, 5);
            this.pnlDownProgress.Name = "pnlDownProgress";
            this.pnlDownProgress.Size = new System.Drawing.Size(321, 44);
            this.pnlDownProgress.TabIndex = 10;
            this.pnlDownProgress.Visible = false;
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.BackColor = System.Drawing.Color.Transparent;
            this.lblDownload.Location = new System.Drawing.Point(3, 2);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(65, 13);
            this.lblDownload.TabIndex = 10;
            this.lblDownload.Text = "lblDownload";
            // 
            // timerApply
            // 
            this.timerApply.Tick += new System.EventHandler(this.timerApply_Tick);
            // 
            // pnlFormDescription
            // 
            this.pnlFormDescription.BackColor = System.Drawing.Color.White;
            this.pnlFormDescription.BackgroundImage = global::EVVETIA.Properties.Resources.formcheck_labels_bg;
            this.pnlFormDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFormDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFormDescription.Controls.Add(this.lblProjectsToUpdate);
            this.pnlFormDescription.Controls.Add(this.lblAvalableUpgrades);
            this.pnlFormDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFormDescription.Location = new System.Drawing.Point(0, 79);
            this.pnlFormDescription.Name = "pnlFormDescription";
            this.pnlFormDescription.Size = new System.Drawing.Size(892, 22);
            this.pnlFormDescription.TabIndex = 11;
            // 
            // lblProjectsToUpdate
            // 
            this.lblProjectsToUpdate.AutoSize = true;
            this.lblProjectsToUpdate.BackColor = System.Drawing.Color.Transparent;
            this.lblProjectsToUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblProjectsToUpdate.Location = new System.Drawing.Point(245, 4);
            this.lblProjectsToUpdate.Name = "lblProjectsToUpdate";
            this.lblProjectsToUpdate.Size = new System.Drawing.Size(122, 13);
            this.lblProjectsToUpdate.TabIndex = 1;
            this.lblProjectsToUpdate.Text = "lblProjectsToUpdate";
            // 
            // lblAvalableUpgrades
            // 
            this.lblAvalableUpgrades.AutoSize = true;
            this.lblAvalableUpgrades.BackColor = System.Drawing.Color.Transparent;
            this.lblAvalableUpgrades.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblAvalableUpgrades.Location = new System.Drawing.Point(3, 4);
            this.lblAvalableUpgrades.Name = "lblAvalableUpgrades";
            this.lblAvalableUpgrades.Size = new System.Drawing.Size(123, 13);
            this.lblAvalableUpgrades.TabIndex = 0;
            this.lblAvalableUpgrades.Text = "lblAvalableUpgrades";
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background;
            this.panel2.Controls.Add(this.btnApply);
            this.panel2.Controls.Add(this.btnDownload);
            this.panel2.Controls.Add(this.pnlDownProgress);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Location = new System.Drawing.Point(0, 524);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(892, 52);
            this.panel2.TabIndex = 12;
            // 
            // frmCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(892, 576);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlFormDescription);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 450);
            this.Name = "frmCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormCheck";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCheck_FormClosing);
            this.Load += new System.EventHandler(this.FormCheck_Load);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlFormDescription, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlLabelDescription.ResumeLayout(false);
            this.pnlLabelDescription.PerformLayout();
            this.pnlDownProgress.ResumeLayout(false);
            this.pnlDownProgress.PerformLayout();
            this.pnlFormDescription.ResumeLayout(false);
            this.pnlFormDescription.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// The selection in this tree drives the grid, the description and the buttons.
        /// </summary>
        private HotfixTreeView HFTree;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// The guids checked in this grid are what Apply and Download act on outside UpdateFiles
        /// mode.
        /// </summary>
        private CheckProjList ucProjList;
        /// <summary>
        /// Polls the download started by the Download button.
        /// </summary>
        private System.Windows.Forms.Timer timerDownload;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnStop;
        /// <summary>
        /// This progress panel is shared by downloading and applying, and it holds progressBar1,
        /// lblDownload and btnStop.
        /// </summary>
        private System.Windows.Forms.Panel pnlDownProgress;
        /// <summary>
        /// Polls a download started from Apply, which goes on to apply when it ends.
        /// </summary>
        private System.Windows.Forms.Timer timerApply;
        private System.Windows.Forms.Label lblDownload;
        private System.Windows.Forms.Panel pnlFormDescription;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Polls the background list loader started in FormCheck_Load.
        /// </summary>
        private System.Windows.Forms.Timer timerLoad;
        private System.Windows.Forms.Label lblFailedToConnect;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// This browser shows the item descriptions. The designer turns off its navigation, drop,
        /// context menu and shortcuts.
        /// </summary>
        private System.Windows.Forms.WebBrowser txtDescription;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label lblAvalableUpgrades;
        private System.Windows.Forms.Label lblProjectsToUpdate;
        private System.Windows.Forms.Panel pnlLabelDescription;
        private System.Windows.Forms.Label lblUpdateDescription;
    }
}
