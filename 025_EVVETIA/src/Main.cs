using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using InstallationHelper;

using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Main window: the list of registered instances with the actions on them.
    /// </summary>
    public partial class Main : EVVETIAForm
    {
        #region "Constants"

        /// <summary>
        /// Program that manages the Windows services of an instance (given /webpath="path").
        /// </summary>
        private const string SERVICE_MANAGER_EXE = "TORLEVEX.exe";

        /// <summary>
        /// Installer of new instances, relative to the program folder.
        /// </summary>
        private const string INSTALLER_EXE = "Webinstaller\\WebInstaller.exe";

        /// <summary>
        /// Administration interface of an instance, relative to its URL.
        /// </summary>
        private const string ADMINISTRATION_PATH = "/Admin";

        #endregion


        #region "Variables"

        /// <summary>
        /// Folder of the program (the program files folder, which holds the instance list and the service manager).
        /// </summary>
        private static readonly string ProgramFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// File of the instance list.
        /// </summary>
        private readonly string mListFile;

        /// <summary>
        /// True while the consistency check runs, so its end refreshes the grid.
        /// </summary>
        private bool mCheckRunning;

        /// <summary>
        /// True while the check for new hotfixes and upgrades runs.
        /// </summary>
        private bool mCheckNewRunning;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Opens the list of instances registered in the program folder.
        /// </summary>
        public Main()
            : this(CMSFilesHelper.GetInstancesListPath(ProgramFolder))
        {
        }


        /// <summary>
        /// Opens the given list of instances.
        /// </summary>
        /// <param name="listFile">File of the instance list</param>
        public Main(string listFile)
        {
            MainForm = this;
            mListFile = listFile;

            InitializeComponent();

            ProjectList = new WebProjectList(listFile);

            Localize(this);
            foreach (ToolStripItem item in toolStrip.Items)
            {
                Localize(item);
            }
            foreach (ToolStripItem item in menuGrid.Items)
            {
                Localize(item);
            }

            RefreshGrid();
        }

        #endregion


        #region "Grid"

        /// <summary>
        /// Fills the grid with the listed instances that match the filter.
        /// </summary>
        internal void RefreshGrid()
        {
            DataTable table = ProjectList.GetTable(new[] { WebProjectList.COL_GUID, WebProjectList.COL_NAME, WebProjectList.COL_URL, WebProjectList.COL_VERSION, WebProjectList.COL_CURRENT_HOTFIX, WebProjectList.COL_PATH, WebProjectList.COL_REGISTERED });
            foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
            {
                WebProjectItem item = ProjectList.SelectItem((Guid)row[WebProjectList.COL_GUID]);
                if (!item.ShowList || !MatchesFilter(item, filter.FilterText))
                {
                    table.Rows.Remove(row);
                }
            }

            grdList.DataSource = table;
            grdList.Columns[WebProjectList.COL_GUID].Visible = false;

            string[] widths = (Properties.Settings.Default.Widths ?? String.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; (i < widths.Length) && (i < grdList.Columns.Count); i++)
            {
                int width;
                if (Int32.TryParse(widths[i], out width) && (width > 0))
                {
                    grdList.Columns[i].Width = width;
                }
            }

            foreach (DataGridViewRow row in grdList.Rows)
            {
                WebProjectItem item = ProjectList.SelectItem((Guid)row.Cells[WebProjectList.COL_GUID].Value);
                row.ErrorText = item.FailedPath ? GetString("projcheck.pathnotfound") : (item.FailedHotfixDetection ? GetString("projcheck.unabletodetecthotfixversion") : String.Empty);
            }

            RefreshEnableState();
        }


        /// <summary>
        /// Returns true if the name, URL or path of the instance holds the mask (ignoring case).
        /// </summary>
        internal static bool MatchesFilter(WebProjectItem item, string mask)
        {
            if (String.IsNullOrEmpty(mask))
            {
                return true;
            }

            return new[] { item.Name, item.URL, item.Path }.Any(v => (v != null) && (v.IndexOf(mask, StringComparison.OrdinalIgnoreCase) >= 0));
        }


        /// <summary>
        /// GUIDs of the selected instances.
        /// </summary>
        internal List<Guid> SelectedGuids
        {
            get
            {
                return grdList.SelectedRows.Cast<DataGridViewRow>().Select(r => (Guid)r.Cells[WebProjectList.COL_GUID].Value).ToList();
            }
        }


        /// <summary>
        /// The first selected instance, or null.
        /// </summary>
        private WebProjectItem SelectedItem
        {
            get
            {
                List<Guid> guids = SelectedGuids;
                return (guids.Count > 0) ? ProjectList.SelectItem(guids[0]) : null;
            }
        }


        /// <summary>
        /// Enables the actions that need a selected instance.
        /// </summary>
        private void RefreshEnableState()
        {
            bool selected = (grdList.SelectedRows.Count > 0);
            foreach (ToolStripItem item in new ToolStripItem[] { tledit, tlunregister, tluninstall, tlupgrade, tlbrowse, tladministration, tlservices, itmbrowse, itmmodify, itmunregister, itmuninstall, itmupgradehotfix })
            {
                item.Enabled = selected;
            }
        }


        /// <summary>
        /// Saves the list and shows it again.
        /// </summary>
        internal void SaveList()
        {
            ProjectList.SaveList(mListFile);
            RefreshGrid();
        }


        /// <summary>
        /// Starts the consistency check (paths and hotfix versions) of the listed instances.
        /// </summary>
        internal void CheckConsistency()
        {
            mCheckRunning = true;
            new ThreadCheck().RunAsync(ProjectList.GetAllGuids(), ProjectList);
            timerStatus.Start();
        }

        #endregion


        #region "Actions"

        /// <summary>
        /// Registers an instance (Guid.Empty) or edits the given one.
        /// </summary>
        private void Register(Guid guid)
        {
            using (var form = new FormRegister(ProjectList, guid))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    SaveList();
                    CheckConsistency();
                }
            }
        }


        /// <summary>
        /// Removes the selected instances from the list after a confirmation.
        /// </summary>
        internal void Unregister()
        {
            List<Guid> guids = SelectedGuids;
            if ((guids.Count > 0) && (MessageBox.Show(this, GetString("main.deleteconfirm"), GetString("main.titleconfirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                ProjectList.DeleteItems(guids);
                SaveList();
            }
        }


        /// <summary>
        /// Uninstalls the selected instances and removes the removed ones from the list.
        /// </summary>
        private void Uninstall()
        {
            using (var form = new FormUninstall(ProjectList, SelectedGuids))
            {
                form.ShowDialog(this);
                ProjectList.DeleteItems(form.RemovedProjects.Select(p => p.GUID).ToList());
                SaveList();
            }
        }


        /// <summary>
        /// Opens the hotfix and upgrade window for the given instances (null for all).
        /// </summary>
        private void CheckHotfixes(List<Guid> guids, FormCheckModeEnum mode)
        {
            using (var form = new FormCheck(ProjectList, guids, mode))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    CheckConsistency();
                }
            }
        }


        /// <summary>
        /// Opens the URL in the browser.
        /// </summary>
        private void Browse(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.LogError("MAIN:Failed to run the browser.", ex, EventTypeEnum.Error);
                MessageBox.Show(this, GetString("main.failedtorunbrowser"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Runs the program with the arguments.
        /// </summary>
        private void RunExternal(string path, string arguments, string notFoundString)
        {
            if (!File.Exists(path))
            {
                MessageBox.Show(this, GetString(notFoundString), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo(path, arguments) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(path) });
            }
            catch (Exception ex)
            {
                Log.LogError("MAIN:Failed to run " + path, ex, EventTypeEnum.Error);
                MessageBox.Show(this, GetString("main.failedtorunexteernalapplication"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Starts the service manager for the selected instance.
        /// </summary>
        internal void ManageServices()
        {
            WebProjectItem item = SelectedItem;
            if ((item == null) || !Directory.Exists(item.Path))
            {
                MessageBox.Show(this, GetString("main.pathtoselectedinstancedoesnotexist"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RunExternal(Path.Combine(ProgramFolder, SERVICE_MANAGER_EXE), "/webpath=\"" + item.Path + "\"", "main.servicemanagernotfound");
        }

        #endregion


        #region "Handlers"

        private void Main_Load(object sender, EventArgs e)
        {
            CheckConsistency();

            if (!Properties.Settings.Default.CheckUpgradesManually)
            {
                mCheckNewRunning = true;
                new ThreadCheckNew().RunAsync(Properties.Settings.Default.LastRun);
            }
        }


        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Widths = String.Join(";", grdList.Columns.Cast<DataGridViewColumn>().Select(c => c.Width));
            Properties.Settings.Default.Save();
            ProjectList.SaveList(mListFile);
        }


        /// <summary>
        /// Shows the progress of the background jobs in the status bar.
        /// </summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            if (ThreadCheck.Running > 0)
            {
                lblStatus.Text = GetString("status.checkingprojectconsistency", ThreadCheck.ProcessedItems, ThreadCheck.MaxItems);
                return;
            }

            if (mCheckRunning)
            {
                mCheckRunning = false;
                lblStatus.Text = String.Empty;
                ProjectList.SaveList(mListFile);
                RefreshGrid();
            }

            if (mCheckNewRunning && (ThreadCheckNew.RunningThreads <= 0))
            {
                mCheckNewRunning = false;
                ShowNewHotfixUpgrade();
            }

            if (!mCheckRunning && !mCheckNewRunning && (ThreadDownloadNew.RunningThreads <= 0))
            {
                timerStatus.Stop();
            }
        }


        /// <summary>
        /// Announces a new hotfix or upgrade and downloads it where the settings say so.
        /// </summary>
        private void ShowNewHotfixUpgrade()
        {
            if (ThreadCheckNew.HotfixAvailable && ThreadCheckNew.UpgradeAvailable)
            {
                lblStatus.Text = GetString("status.hotfixandupgradeavail", ThreadCheckNew.HotfixVersion, ThreadCheckNew.UpgradeVersion);
            }
            else if (ThreadCheckNew.HotfixAvailable)
            {
                lblStatus.Text = GetString("status.hotfixavail", ThreadCheckNew.HotfixVersion);
            }
            else if (ThreadCheckNew.UpgradeAvailable)
            {
                lblStatus.Text = GetString("status.upgradeavail", ThreadCheckNew.UpgradeVersion);
            }
            else
            {
                return;
            }

            Properties.Settings.Default.LastRun = DateTime.Now;

            if (Properties.Settings.Default.DownloadNewUpgrade)
            {
                var toDownload = new List<FromToPair>();
                foreach (HUItem item in new HUItem[] { ThreadCheckNew.HotfixAvailable ? ThreadCheckNew.NewHotfixItem : null, ThreadCheckNew.UpgradeAvailable ? ThreadCheckNew.NewUpgradeItem : null })
                {
                    if ((item != null) && !TempStorage.ExeSetupDownloaded(item))
                    {
                        toDownload.Add(new FromToPair(TempStorage.PathToExeToWeb(item), TempStorage.PathToExeSetup(item)));
                    }
                }
                new ThreadDownloadNew().RunAsync(toDownload);
            }
        }


        private void filter_OnFilterChanged(string mask)
        {
            RefreshGrid();
        }


        private void grdList_SelectionChanged(object sender, EventArgs e)
        {
            RefreshEnableState();
        }


        private void grdList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Register(SelectedGuids.FirstOrDefault());
            }
        }


        private void tlinstall_Click(object sender, EventArgs e)
        {
            RunExternal(Path.Combine(ProgramFolder, INSTALLER_EXE), String.Empty, "main.installernotfound");
        }


        private void tlregister_Click(object sender, EventArgs e)
        {
            Register(Guid.Empty);
        }


        private void tledit_Click(object sender, EventArgs e)
        {
            Register(SelectedGuids.FirstOrDefault());
        }


        private void tlunregister_Click(object sender, EventArgs e)
        {
            Unregister();
        }


        private void tluninstall_Click(object sender, EventArgs e)
        {
            Uninstall();
        }


        private void tlupgrade_Click(object sender, EventArgs e)
        {
            CheckHotfixes(SelectedGuids, FormCheckModeEnum.HotfixUpgrade);
        }


        private void tlcheck_Click(object sender, EventArgs e)
        {
            CheckHotfixes(null, FormCheckModeEnum.Check);
        }


        private void tlbrowse_Click(object sender, EventArgs e)
        {
            WebProjectItem item = SelectedItem;
            if (item != null)
            {
                Browse(item.URL);
            }
        }


        private void tladministration_Click(object sender, EventArgs e)
        {
            WebProjectItem item = SelectedItem;
            if (item != null)
            {
                Browse(item.URL.TrimEnd('/') + ADMINISTRATION_PATH);
            }
        }


        private void tlservices_Click(object sender, EventArgs e)
        {
            ManageServices();
        }

        #endregion
    }
}
