/*
 * Lets the user choose a web project folder, either from command-line arguments through
 * ParseArguments or from the folder dialog, then points the system context at that project's
 * web.config, validates it, and lists its defined Windows services in the grid. Clicks on the
 * toolbar and on the grid context menu both go to OnClickAction, which starts one BackgroundWorker
 * per service. DoWork runs the service operation off the UI thread, and RunWorkerCompleted
 * refreshes the grid and the status bar. The Workers dictionary, keyed by service name, is the
 * shared state that keeps a service's actions disabled while its worker runs. The static
 * WebProject, PathProvided and UninstallServicesOnly are filled by ParseArguments before the form
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;

using CMS.Base;
using CMS.Helpers;
using CMS.WinServiceEngine;

using WinAppFoundation;

using InstallationHelper;
using InstallationHelper.Helpers;

using WinInstallerHelper;

using SystemHelper = CMS.Helpers.SystemHelper;

namespace TORLEVEX
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class MainForm : LocalizeForm
    {
        #region "Variables"

        /// <summary>
        /// Marks the uninstall switch. In ParseArguments, an argument sets the uninstall flag when
        /// it starts with this text once its leading slashes and surrounding quotes are trimmed.
        /// </summary>
        private const string UNINSTALL_PREFIX = "uninstall";

        /// <summary>
        /// Collection of running BackgroundWorkers.
        /// </summary>
        private Dictionary<string, BackgroundWorker> mWorkers;

        #endregion


        #region "Properties"

        /// <summary>
        /// Dictionay of background workers.
        /// </summary>
        protected Dictionary<string, BackgroundWorker> Workers
        {
            get
            {
                // Created on first access, so callers never get null. AddWorker, RemoveWorker and
                // the selection handler all run on the UI thread, because RunWorkerCompleted is
                // raised on the thread that started the worker.
                return (mWorkers ?? (mWorkers = new Dictionary<string, BackgroundWorker>()));
            }
        }

        #endregion

        /// <summary>
        /// Web project files.
        /// </summary>
        public static WebProjectInfo WebProject
        {
            // Null until ParseArguments or ShowBrowserDialog assigns it. InitializeServiceList,
            // CheckApplicationParameters and UninstallServices all read it and need it set first.
            get;
            private set;
        }


        /// <summary>
        /// Application version.
        /// </summary>
        private static DLLVersion mApplicationVersion;
        public static DLLVersion ApplicationVersion
        {
            get
            {
                // Read from the executing assembly's file on first use and cached after that.
                return mApplicationVersion ?? (mApplicationVersion = new DLLVersion(Assembly.GetExecutingAssembly().Location));
            }
        }


        /// <summary>
        /// Supported version - CMS version.
        /// </summary>
        private static CMSVersion mSupportedVersion;
        public static CMSVersion SupportedVersion
        {
            get
            {
                // Derived from the application's own version. ParseArguments and
                // CheckApplicationParameters accept a web project only when its main version
                // equals this one.
                return mSupportedVersion ?? (mSupportedVersion = new CMSVersion(ApplicationVersion));
            }
        }


        /// <summary>
        /// Set by ParseArguments once a webpath argument names an existing directory. OnShown then
        /// loads the service list at once instead of opening the folder dialog.
        /// </summary>
        public static bool PathProvided
        {
            get;
            set;
        }


        /// <summary>
        /// True when the uninstall switch was given together with webpath. Within this form, only
        /// ParseArguments assigns it.
        /// </summary>
        public static bool UninstallServicesOnly
        {
            get;
            set;
        }


        #region "Constructors"


        /// <summary>
        /// Constructor.
        /// </summary>
        public MainForm()
        {
            // Must run first, because the following lines use ctrlHeader, ctrlToolbar and
            // ctrlGrid, which it creates.
            InitializeComponent();

            LocalizeControls();

            // Initialize header
            ctrlHeader.Text = WinAppHelper.GetWinAppName(ResHelper.GetString("Name"), ApplicationVersion);

            // Disable toolbar actions
            ctrlToolbar.EnableOrDisableToolStrips(false, false);
            // The toolbar and the context menu share OnClickAction, so both paths validate and
            // start actions the same way.
            ctrlToolbar.OnClickToolbarButton += new ToolbarControl.ClickToolbarButton(OnClickAction);

            // Handle grid view selections and right-click menu
            ctrlGrid.GridView.SelectionChanged += new EventHandler(GridView_SelectionChanged);

            // RefreshActions and the next line cast ContextMenuStrip back to GridContextMenu.
            // Assigning a menu of any other type would make those casts throw
            // InvalidCastException.
            ctrlGrid.ContextMenuStrip = new GridContextMenu();
            ((GridContextMenu)ctrlGrid.ContextMenuStrip).OnClickMenuItem += new GridContextMenu.ClickMenuItem(OnClickAction);
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Localizes all the controls.
        /// </summary>
        private void LocalizeControls()
        {
            // Localize texts
            this.Text = WinAppHelper.GetWinAppName(ResHelper.GetString("Name"), ApplicationVersion);
        }


        #region "Background worker events"

        /// <summary>
        /// Background worker's DoWork event handler.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the WorkerArgument passed to RunWorkerAsync in OnClickAction. For
            // anything else, e.Result stays null and the completed handler does nothing.
            var argum = e.Argument as WorkerArgument;
            if (argum != null)
            {
                string displName = argum.ServiceDisplayName;

                // Pass the argument to the completed handler
                e.Result = argum;
                Action action = argum.Action;
                try
                {
                    switch (action)
                    {
                        case Action.Start:
                            // The success text is stored before the call. If the call throws, the
                            // catch overwrites it, so StatusResult ends up holding either the
                            // success text or the error text.
                            argum.StatusResult = ResHelper.GetString("Service_Result_Started", displName);
                            ServiceManager.StartService(argum.ServiceName);
                            break;

                        case Action.Stop:
                            argum.StatusResult = ResHelper.GetString("Service_Result_Stopped", displName);
                            ServiceManager.StopService(argum.ServiceName);
                            break;

                        case Action.Restart:
                            argum.StatusResult = ResHelper.GetString("Service_Result_Restarted", displName);
                            ServiceManager.RestartService(argum.ServiceName);
                            break;

                        case Action.Install:
                            argum.StatusResult = ResHelper.GetString("Service_Result_Installed", displName);
                            // true installs the service from its assembly and false uninstalls it.
                            // Both cases pass the assembly name rather than the service name.
                            ServiceManager.InstallOrUninstall(argum.AssemblyName, true);
                            break;

                        case Action.Uninstall:
                            argum.StatusResult = ResHelper.GetString("Service_Result_Uninstalled", displName);
                            ServiceManager.InstallOrUninstall(argum.AssemblyName, false);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Catching here keeps e.Result readable in the completed handler.
                    // BackgroundWorker makes Result throw when DoWork ends with an exception,
                    // which would leave the worker registered and the grid unrefreshed.
                    Log.LogException(ex);
                    // Error_Action is formatted with the localized action name and the display
                    // name. For example, Action.Stop looks up the key "Action_Stop".
                    argum.StatusResult = string.Format(ResHelper.GetString("Error_Action"), ResHelper.GetString("Action_" + action.ToString()), argum.ServiceDisplayName);
                }
            }
        }


        /// <summary>
        /// Background worker's RunWorkerCompleted event handler.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // This is the same WorkerArgument that DoWork stored in e.Result, with
                // StatusResult already filled.
                var argum = e.Result as WorkerArgument;
                if (argum != null)
                {
                    // Remove worker for completed action
                    RemoveWorker(argum.ServiceName);

                    // The worker is removed before the refresh, so a selection check raised
                    // afterwards no longer sees this service as busy.
                    ctrlGrid.RefreshGrid();

                    // Init status text
                    if (!string.IsNullOrEmpty(argum.StatusResult))
                    {
                        // StatusResult is set on both success and failure, so the status bar shows
                        // either the outcome or the error for the finished action.
                        ctrtlStatus.StatusText = ResHelper.GetString(argum.StatusResult);
                    }
                }
            }
            catch (Exception execp)
            {
                // Failures while refreshing are only logged, so the status bar keeps its previous
                // text.
                Log.LogException(execp);
            }
        }


        /// <summary>
        /// Adds BackgroundWorker.
        /// </summary>
        /// <param name="key">Key - service name.</param>
        /// <param name="worker">BackgroundWorker.</param>
        private void AddWorker(string key, BackgroundWorker worker)
        {
            // The indexer replaces an existing entry for the same key instead of throwing.
            // Normally no duplicate arises, because actions are disabled for a service that
            // already has a worker.
            Workers[key] = worker;
        }


        /// <summary>
        /// Removes BackgroundWorker.
        /// </summary>
        /// <param name="key">Key - service name.</param>
        private void RemoveWorker(string key)
        {
            // Keys that are not present are skipped, so a completed handler for an unregistered
            // service is harmless.
            if (Workers.ContainsKey(key))
            {
                Workers.Remove(key);
            }
        }
        #endregion


        #region "Event handlers"

        /// <summary>
        /// Grid view selection change.
        /// </summary>
        private void GridView_SelectionChanged(object sender, EventArgs e)
        {
            // Returns null when nothing is selected. In that case the status text and the action
            // states stay as they were.
            GridRow row = ctrlGrid.GetSelectedRow();
            if (row != null)
            {
                // Display service name
                ctrtlStatus.StatusText = row.ServiceDisplayName;

                // Refresh actions
                if (Workers.ContainsKey(row.ServiceName))
                {
                    // A service with a running worker gets every action disabled, so a second
                    // operation cannot be started on it until the first one completes.
                    DisableAllActions();
                }
                else
                {
                    RefreshToolbarAction(row);
                }
            }
        }

        #endregion


        #region "Actions handling"


        /// <summary>
        /// Refreshes the toolbar actions by given row.
        /// </summary>
        /// <param name="row">Grid row</param>
        private void RefreshToolbarAction(GridRow row)
        {
            if (row != null)
            {
                // Every action starts disabled and is enabled only by the service state checked
                // below.
                bool installEnabled = false;
                bool uninstallEnabled = false;
                bool startEnabled = false;
                bool stopEnabled = false;
                bool restartEnabled = false;

                // Check service status
                var controllerService = ServiceManager.GetService(row.ServiceName);
                // A null controller means the service is not installed on this machine.
                if (controllerService != null)
                {
                    uninstallEnabled = true;
                    // Stop and Restart need Running, and Start needs Stopped. Any pending or
                    // paused state therefore leaves all three off while Uninstall stays on.
                    restartEnabled = controllerService.Status == ServiceControllerStatus.Running;
                    stopEnabled = restartEnabled;
                    startEnabled = controllerService.Status == ServiceControllerStatus.Stopped;
                }
                else
                {
                    // A service that is not installed offers only Install.
                    installEnabled = true;
                }

                // Disable select button
                ctrlToolbar.EnableOrDisableToolStrips(true, false);

                // Refresh actions
                RefreshActions(installEnabled, uninstallEnabled, startEnabled, stopEnabled, restartEnabled);
            }
        }


        /// <summary>
        /// Refreshes the action according to the passed parameters.
        /// </summary>
        /// <param name="installEnabled">True if Install action is enabled</param>
        /// <param name="uninstallEnabled">
        /// True if Uninstall action is enabled
        /// </param>
        /// <param name="startEnabled">True if Start action is enabled</param>
        /// <param name="stopEnabled">True if Stop action is enabled</param>
        /// <param name="restartEnabled">
        /// True if Restart action is enabled
        /// </param>
        public void RefreshActions(bool installEnabled, bool uninstallEnabled, bool startEnabled, bool stopEnabled, bool restartEnabled)
        {
            // Toolbar
            ctrlToolbar.ShowOrHideButton(Action.Install, true, installEnabled);
            // Each button stays visible (the second argument is true) and is enabled according to
            // its flag.
            ctrlToolbar.ShowOrHideButton(Action.Uninstall, true, uninstallEnabled);
            ctrlToolbar.ShowOrHideButton(Action.Start, true, startEnabled);
            ctrlToolbar.ShowOrHideButton(Action.Stop, true, stopEnabled);
            ctrlToolbar.ShowOrHideButton(Action.Restart, true, restartEnabled);

            // Context menu
            ((GridContextMenu)ctrlGrid.ContextMenuStrip).EnableOrDisable(installEnabled, uninstallEnabled, startEnabled, stopEnabled, restartEnabled);
        }


        /// <summary>
        /// Disables all actions from toolbar and context menu.
        /// </summary>
        private void DisableAllActions()
        {
            // Called while a worker runs, so neither the toolbar nor the context menu can start
            // another action.
            RefreshActions(false, false, false, false, false);
        }


        /// <summary>
        /// Performs action on click from toolbar or context menu.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="arg">Arguments</param>
        private void OnClickAction(object sender, ActionEventArgs arg)
        {
            // Prepare arguments for action
            switch (arg.Action)
            {
                case Action.Select:
                    // Select reopens the folder dialog so a different web project can be loaded.
                    ShowBrowserDialog();
                    break;

                case Action.Start:
                case Action.Stop:
                case Action.Restart:
                case Action.Install:
                case Action.Uninstall:
                    {
                        // With no row selected, the click does nothing.
                        GridRow row = ctrlGrid.GetSelectedRow();
                        if (row != null)
                        {
                            // Get the service
                            WinServiceItem service = WinServiceHelper.ServicesDefinition.First(s => s.GetServiceName() == row.ServiceName);
                            if (service != null)
                            {
                                // Only Uninstall asks for confirmation, because the condition
                                // short-circuits for every other action. Answering No skips the
                                // action entirely.
                                if ((arg.Action != Action.Uninstall) || (ControlsHelper.ShowMessage(ResHelper.GetString("Confirm_Uninstall", service.GetServiceDisplayName()), ResHelper.GetString("Message_Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes))
                                {
                                    // Names, assembly and action are copied into the argument, so
                                    // the background thread never reads the grid or the service
                                    // definitions.
                                    WorkerArgument argum = new WorkerArgument()
                                    {
                                        ServiceName = service.GetServiceName(),
                                        ServiceDisplayName = service.GetServiceDisplayName(),
                                        AssemblyName = service.AssemblyName,
                                        Action = arg.Action
                                    };

                                    // Disable all actions because of running backgroungworker
                                    DisableAllActions();

                                    // Update status icon
                                    ctrlGrid.UpdateRowCellStatus(row.Index, ControlsHelper.GRID_COLUMN_STATUS, arg.Action);

                                    // A new worker is created for each action, so operations on
                                    // different services can run at the same time.
                                    BackgroundWorker bgWorker = GetNewBackGroundWorker();
                                    // The worker is registered before it starts. This makes a
                                    // selection change during the run disable this service's
                                    // actions.
                                    AddWorker(argum.ServiceName, bgWorker);
                                    // The completed handler removes the entry again and refreshes
                                    // the grid.
                                    bgWorker.RunWorkerAsync(argum);
                                }
                            }
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// Gets new BackgroungWorker.
        /// </summary>
        private BackgroundWorker GetNewBackGroundWorker()
        {
            BackgroundWorker bgWorker = new BackgroundWorker();

            // Wire events to the bgWorker
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            // Both handlers are wired before the worker is returned, so they are in place before
            // RunWorkerAsync is called.
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            return bgWorker;
        }


        #endregion

        #endregion


        #region "Protected methods"


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // PathProvided means ParseArguments already set WebProject, so the list is loaded
            // without asking the user.
            if (PathProvided)
            {
                if (!InitializeServiceList())
                {
                    // If that project cannot be loaded or the user declines the web.config update,
                    // the form closes instead of showing an empty grid.
                    this.Close();
                }
            }
            else
            {
                // Show dialog window
                ShowBrowserDialog();
            }
        }


        /// <summary>
        /// Shows the browser dialog.
        /// </summary>
        private void ShowBrowserDialog()
        {
            // Pre-selects the IIS directory the first time the dialog opens.
            InitializeFolderBrowserDialog();

            // Show selecting folder dialog
            var changedEnumContext = false;
            // Cancel leaves WebProject unchanged. It also keeps changedEnumContext false, which
            // disables the toolbar.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                WebProject = new WebProjectInfo(folderBrowserDialog.SelectedPath);
                // Returns false on validation failure or user refusal. In that case the toolbar
                // stays disabled.
                changedEnumContext = InitializeServiceList();
            }

            // Enable toolbar if the services were loaded
            ctrlToolbar.EnableOrDisableToolStrips(changedEnumContext, false);
        }


        /// <summary>
        /// Initializes services grid. Returns true if everything is ok.
        /// </summary>
        private bool InitializeServiceList()
        {
            bool result = false;
            var canRefreshToolbar = false;
            try
            {
                // Set reference to web.config of the web project
                SystemContext.WebApplicationPhysicalPath = WebProject.WebProjectPath;
                // From here on, settings come from the selected project's web.config.
                SystemContext.UseWebApplicationConfiguration = true;
                // The cached system and application settings are cleared, so values from a
                // previously loaded project are not reused when CheckApplicationParameters reads
                // them.
                SystemHelper.Clear();
                SettingsHelper.AppSettings.Clear();

                // A false result means the user declined to fill in missing keys. No message is
                // shown in that case, and the grid is not reloaded.
                if (CheckApplicationParameters())
                {
                    // Set instance path
                    ctrlInstancePath.InstanceValue = SystemHelper.ApplicationName;

                    // Refresh grid
                    WinServiceHelper.ClearServicesDefinition();
                    // Service definitions are cleared first, so they are read again for the
                    // project just configured.
                    ctrlGrid.RefreshGrid();

                    // Sort by display name
                    ctrlGrid.SortByDisplayName();

                    // Hide select button
                    ctrlToolbar.ShowOrHideButton(Action.Select, false, false);
                    // canRefreshToolbar and result become true together, only after every step
                    // above has succeeded.
                    canRefreshToolbar = true;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the validation, including missing web.config and an unsupported
                // version, are logged and shown here rather than propagated.
                Log.LogException(ex);
                ControlsHelper.ShowMessage(ex.Message, ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure alike. The second argument is true only when the
                // list loaded.
                ctrlToolbar.EnableOrDisableToolStrips(false, canRefreshToolbar);
            }

            return result;
        }


        /// <summary>
        /// Initializes the folder browser dialog.
        /// </summary>
        private void InitializeFolderBrowserDialog()
        {
            // The IIS manager is disposed as soon as the directory has been read.
            using (IISManager iisManager = new IISManager(null))
            {
                string iisDir = iisManager.IISDirectory;

                // The IIS directory is applied only while no path is selected, so later openings
                // keep the user's last choice. It is also skipped if that directory does not
                // exist.
                if (string.IsNullOrEmpty(folderBrowserDialog.SelectedPath) && Directory.Exists(iisDir))
                {
                    folderBrowserDialog.SelectedPath = iisDir;
                }
            }
        }


        /// <summary>
        /// Checks the application settings in web.config. Returns true if nothing is missing or error occur.
        /// </summary>
        /// <exception cref="Exception"></exception>
        private bool CheckApplicationParameters()
        {
            // Check web project existence
            string pathToWeb = CMSFilesHelper.GetPathToWebConfig(WebProject.WebProjectPath);
            // A folder without web.config throws. InitializeServiceList catches the exception and
            // shows its message.
            if (!File.Exists(pathToWeb))
            {
                throw new Exception(ResHelper.GetString("Web_Config_Doesnt_Exist", WebProject.WebProjectPath));
            }

            // Check if web project has the supported version
            if (!CMSVersion.HaveEqualMainVersions(WebProject.Version, SupportedVersion))
            {
                // Only the main version is compared, so the project must match SupportedVersion on
                // that level.
                throw new Exception(ResHelper.GetString("CMS_Version_Not_Supported", WebProject.Version.FullVersion));
            }

            // Get application keys
            string appName = SettingsHelper.AppSettings["CMSApplicationName"];
            // A missing or unparsable GUID becomes Guid.Empty and is treated the same as an absent
            // key.
            var appGuid = ValidationHelper.GetGuid(SettingsHelper.AppSettings["CMSApplicationGuid"], Guid.Empty);
            if (string.IsNullOrEmpty(appName) || (appGuid == Guid.Empty))
            {
                // Offers to write the missing keys into web.config. Answering No returns false
                // without any error.
                if (ControlsHelper.ShowMessage(ResHelper.GetString("Check_Web_Config_Parameters"), ResHelper.GetString("Check_parameters"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    bool allSet = false;
                    WebConfigManager webManager = new WebConfigManager(pathToWeb);
                    if (string.IsNullOrEmpty(appName))
                    {
                        // The application name is taken from the last path segment. For example,
                        // "C:\inetpub\MySite" gives "MySite". A backslash at index 0 or no
                        // backslash at all leaves appName empty.
                        var lastSlash = WebProject.SolutionPath.LastIndexOfCSafe("\\");
                        if (lastSlash > 0)
                        {
                            appName = WebProject.SolutionPath.Substring(lastSlash + 1);
                        }
                        // The last argument is passed as true for both keys written here.
                        webManager.SetSettingsValue("CMSApplicationName", appName, true);
                        allSet = true;
                    }
                    if (appGuid == Guid.Empty)
                    {
                        // A new random GUID is generated for the missing application GUID.
                        string guid = Guid.NewGuid().ToString();
                        webManager.SetSettingsValue("CMSApplicationGuid", guid, true);
                        allSet = true;
                    }
                    if (allSet)
                    {
                        // The settings cache is cleared so that the keys just written are read
                        // from web.config on the next access.
                        SettingsHelper.AppSettings.Clear();
                    }
                    else
                    {
                        throw new Exception(ResHelper.GetString("Error_Keys"));
                    }
                }
                else
                {
                    return false;
                }
            }

            // Reached when both keys were present or have just been written.
            return true;
        }

        /// <summary>
        /// Parses input arguments and returns error message string if there is any error.
        /// </summary>
        public static string ParseArguments(string[] args)
        {
            // With no arguments, null is returned and PathProvided stays false, so OnShown opens
            // the folder dialog.
            if (args.Length > 0)
            {
                // Bad input parameters
                if (args.Length > 2)
                {
                    // More than two arguments are rejected at once.
                    return ResHelper.GetString("Message_Bad_Input_Parameters");
                }

                bool uninstall = false;
                string webPath = null;
                foreach (var par in args)
                {
                    // Leading slashes go first, then surrounding quotes. For example,
                    // "/webpath=C:\Web\" becomes "webpath=C:\Web\", and the next step yields
                    // "C:\Web".
                    string item = par.TrimStart('/').Trim('"');
                    // Parse web path
                    if (item.StartsWithCSafe("webpath=", true))
                    {
                        // A trailing backslash is removed so the path ends at the folder name.
                        webPath = item.Substring("webpath=".Length).TrimEnd('\\');
                    }

                    // Parse uninstall services
                    if (item.StartsWithCSafe(UNINSTALL_PREFIX, true))
                    {
                        uninstall = true;
                    }
                }

                // webpath is required. With two arguments, the other one must be the uninstall
                // switch, so ["/webpath=C:\Web", "/x"] is rejected.
                if (string.IsNullOrEmpty(webPath) || (args.Length == 2 && !uninstall))
                {
                    return ResHelper.GetString("Message_Bad_Input_Parameters");
                }

                if (!Directory.Exists(webPath))
                {
                    return ResHelper.GetString("Directory_Doesnt_Exist", webPath);
                }

                // These are set before the version check. A version mismatch therefore returns an
                // error while PathProvided and WebProject are already set.
                PathProvided = true;
                WebProject = new WebProjectInfo(webPath);
                UninstallServicesOnly = uninstall;

                if (!CMSVersion.HaveEqualMainVersions(WebProject.Version, SupportedVersion))
                {
                    return ResHelper.GetString("CMS_Version_Not_Supported", WebProject.Version.FullVersion);
                }
            }

            // null signals that the arguments were valid or absent.
            return null;
        }
        /// <summary>
        /// Uninstall all services
        /// </summary>
        public static void UninstallServices()
        {
            try
            {
                // Set reference to web.config with connection strings
                SystemContext.WebApplicationPhysicalPath = WebProject.WebProjectPath;
                // Points configuration at the web project, which ParseArguments must have set,
                // before services are uninstalled.
                SystemContext.UseWebApplicationConfiguration = true;

                // Uninstalls every service in one call, and is followed by a confirmation box.
                ServiceManager.UninstallServices();
                ControlsHelper.ShowMessage(ResHelper.GetString("Message_Uninstalled"), ResHelper.GetString("Message_Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Console.WriteLine();
            }
            catch (Exception ex)
            {
                // Errors are reported in a message box but are not logged.
                ControlsHelper.ShowMessage(ex.Message, ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
