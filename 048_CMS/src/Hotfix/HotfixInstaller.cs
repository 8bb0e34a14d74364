/*
 * Applies a hotfix or upgrade package from SourcePath to the selected web project, its database
 * and the local program files, reporting through a BackgroundWorker and MessageLog. ApplyUpgrade
 * drives the run: it reads web.config and the SQL script list, validates, copies project files and
 * DLLs, updates solutions, may build, runs scripts, transforms web.config, copies setup files and
 * restarts stopped services. Checksums gathered in HashGenCMS decide whether a project file is
 * overwritten or deleted, so they are loaded before DeleteUpgradeFiles runs. Files left untouched
 * because of local edits go into ModifiedFiles, which blocks the build. IORetryException failures
 * pause the worker on ExceptionResolved and then retry the same file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;

using CMS.Base;
using CMS.DataEngine;
using CMS.InvocationStrategies;

using InstallationHelper;

using Installer;

using UpgradeHelper;

using WinAppFoundation;

using NETVersionEnum = InstallationHelper.NETVersionEnum;


namespace Hotfix
{
    /// <summary>
    /// Keeps state for one package: SourcePath and UpgradeMode are fixed at construction, while the
    /// target project, item flags and options are set through properties before ApplyUpgrade.
    /// Collections such as StoppedServices and the loaded checksums live on the instance, so a
    /// second run on the same object sees what the first left behind, apart from ModifiedFiles,
    /// which ApplyUpgrade clears before copying.
    /// </summary>
    public class HotfixInstaller
    {
        #region Constants

        private const int DIRECTORY_LEVEL = 6;
        /// <summary>
        /// Suffix for the package's copy of a file that is not overwritten in place, written beside
        /// the target, so web.config gets web.config.new. CopyFiles uses it for locally edited
        /// files, UpgradeWebConfig for a config that cannot be transformed or when deployment mode
        /// is on.
        /// </summary>
        private const string NEW_FILE_EXTENSION = ".new";
        /// <summary>
        /// Name of the package folder holding the project files; the nested CMS\CMS path below it
        /// is where hotfix.txt is read from.
        /// </summary>
        private const string CMS_FOLDER = "CMS";

        #endregion


        #region Variables

        private HotFixItemsEnum mItemsToInstall;
        private HotFixItemsEnum mAllItems;
        /// <summary>
        /// Collects entries from every checksum file loaded during a run, one per copied path plus
        /// the CMS list when a web site is converted. CopyFiles and DeleteSingleFile query it to
        /// tell untouched files from locally edited ones; nothing in this class clears it.
        /// </summary>
        private readonly HashGenerator HashGenCMS = new HashGenerator();
        private bool mOfflineUseDefault = true;
        /// <summary>
        /// One-shot flags so the "deleting" and "deleting source" headings are logged, and the
        /// heading line is added to ModifiedFiles, only once; they are not reset between runs of
        /// the same instance.
        /// </summary>
        private bool firstFileToDelete = true;
        private bool firstSourceFileToDelete = true;
        private List<ProcessEntry> mStoppedServices = new List<ProcessEntry>();
        private List<string> mModifiedFiles;
        private bool mSuccess = true;
        private IWebProjectInfo mWebProjectInfo;
        private IMessageLog mMessageLog;
        private BuildManager mBuildManager;
        /// <summary>
        /// Cache for WebProjectDllVersion; it stays null, and the mapping is re-evaluated on each
        /// read, when the project matches no known version.
        /// </summary>
        private VersionEnum? mWebProjectDllVersion = null;
        /// <summary>
        /// Shared by all instances and built on first use through the ChecksumExceptions property.
        /// </summary>
        private static List<Regex> mChecksumExceptions;
        private string mSetupPath;
        private List<string> mSetupPathFoldersWithExecutables;
        private readonly IInstallationPathProvider mInstallationPathProvider;
        /// <summary>
        /// Created on first read of ExceptionResolved.
        /// </summary>
        private AutoResetEvent mExceptionResolved;

        #endregion

        #region Events

        /// <summary>
        /// Represents non-blocking exception handler used during installation.
        /// </summary>
        public AutoResetEvent ExceptionResolved
        {
            get
            {
                // Starts unsignaled. ReportExceptionAndWaitForResolution blocks on it after
                // reporting an exception; a Set from the UI side releases that one wait and the
                // event resets itself, so every later failure waits again.
                return mExceptionResolved ?? (mExceptionResolved = new AutoResetEvent(false));
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Represents the property is install in silent mode or not.
        /// </summary>
        public bool IsSilentInstall { get; set; }

        /// <summary>
        /// Represents the property is deployment in silent mode or not.
        /// </summary>
        public bool IsSilentDeploy { get; set; }

        /// <summary>
        /// Returns the connection string
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Backup database path 
        /// </summary>
        public string BackupPath { get; set; }

        /// <summary>
        /// Determines if mode is upgrade or hotfix
        /// </summary>
        public bool UpgradeMode { get; private set; }

        /// <summary>
        /// Returns the source path
        /// </summary>
        public string SourcePath { get; private set; }

        /// <summary>
        /// Determines if offline should be deleted
        /// </summary>
        public bool OfflineDelete { get; set; }

        /// <summary>
        /// Url of instance that need to call after hotfix.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Path to CMS program files.
        /// </summary>
        public string SetupPath
        {
            get
            {
                // Resolved from the installation path provider on first read and then cached;
                // assigning null makes the next read ask the provider again.
                return mSetupPath ?? (mSetupPath = mInstallationPathProvider.GetInstallationPath());
            }

            set
            {
                mSetupPath = value;
            }
        }

        /// <summary>
        /// Gets or sets an array of setup path folders that contain CMS executables.
        /// If not manually set explicitly, the default value "[SetupPath]/Bin" is used.
        /// </summary>
        public List<string> SetupPathFoldersWithExecutables
        {
            get
            {
                // Built on first read from the current SetupPath, so changing SetupPath afterwards
                // does not change a list already created.
                if (mSetupPathFoldersWithExecutables == null)
                {
                    mSetupPathFoldersWithExecutables = new List<string>();
                    mSetupPathFoldersWithExecutables.Add(Path.Combine(SetupPath, "Bin"));
                }
                return mSetupPathFoldersWithExecutables;
            }
            set
            {
                mSetupPathFoldersWithExecutables = value;
            }
        }

        /// <summary>
        /// Determines if deployment mode is active
        /// </summary>
        public bool DeploymentMode { get; set; }

        /// <summary>
        /// Returns if checksum should be ignored
        /// </summary>
        public bool IgnoreChecksum { get; set; }

        /// <summary>
        /// Patterns of file names that are not checked against the checksums.
        /// </summary>
        public static List<Regex> ChecksumExceptions
        {
            get
            {
                // A file whose name matches any pattern is copied or deleted without a checksum
                // check. The .dll, .xap and .rename patterns are anchored at the end and ignore
                // case, so "Foo.DLL" matches; the UpgradeProcedure pattern is unanchored and
                // matches that text anywhere in the name.
                return mChecksumExceptions ?? (mChecksumExceptions = new List<Regex>
                {
                    new Regex(@".*\.dll$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant),
                    new Regex(@".*\.xap$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant),
                    new Regex(@".*\.rename$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant),
                    new Regex(@"UpgradeProcedure\.cs", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)
                });
            }
        }

        /// <summary>
        /// Determines if the web project should be built after the files are copied.
        /// </summary>
        public bool PerformBuild { get; set; }

        /// <summary>
        /// Determines if the web project can be built. If not, the build process can be suppressed
        /// to speed up the hotfix process.
        /// </summary>
        public bool CanBuildProject
        {
            get
            {
                // Short-circuits so the BuildManager getter, which reads WebProjectInfo.NetVersion
                // and may create a manager, runs only when a build is required; a project whose
                // NetVersion is None has no manager and yields false.
                return BuildRequired && BuildManager != null && BuildManager.CanBuild;
            }
        }

        /// <summary>
        /// Return true if project need to be build.
        /// </summary>
        public bool BuildRequired
        {
            get
            {
                // A build is needed only for an upgrade of a non-Azure project that is a web
                // application or ships source code, and never in deployment mode. For example, an
                // upgrade of a non-Azure web application outside deployment mode gives true, while
                // any hotfix, where UpgradeMode is false, gives false.
                if (UpgradeMode && !WebProjectInfo.IsAzureProject)
                {
                    if (WebProjectInfo.IsWebApplication || WebProjectInfo.IsSourceCode)
                    {
                        return !DeploymentMode;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Represents the web project information.
        /// </summary>
        public IWebProjectInfo WebProjectInfo
        {
            get
            {
                return mWebProjectInfo;
            }
            set
            {
                // The event fires before the new value is stored; the handler added in the
                // constructor drops the cached BuildManager so the next read builds one for the
                // new project's .NET version.
                OnProjectSelected();
                mWebProjectInfo = value;
            }
        }

        /// <summary>
        /// Version of web project's CMS dlls that can be updated.
        /// </summary>
        public VersionEnum? WebProjectDllVersion
        {
            get
            {
                // Azure projects map to Azure45; otherwise only Net45 and Net46 map to a DLL
                // version. Any other .NET version leaves the result null, and UpgradeWebConfig
                // then does nothing.
                if (mWebProjectDllVersion == null)
                {
                    if (WebProjectInfo.IsAzureProject)
                    {
                        mWebProjectDllVersion = VersionEnum.Azure45;
                    }
                    else
                    {
                        switch(WebProjectInfo.NetVersion)
                        {
                            case NETVersionEnum.Net45:
                                mWebProjectDllVersion = VersionEnum.Net45;
                                break;

                            case NETVersionEnum.Net46:
                                mWebProjectDllVersion = VersionEnum.Net46;
                                break;
                        }
                    }
                }

                return mWebProjectDllVersion;
            }
        }

        /// <summary>
        /// If TRUE default offline is used for process installing
        /// </summary>
        public bool OfflineUseDefault
        {
            get
            {
                return mOfflineUseDefault;
            }
            set
            {
                mOfflineUseDefault = value;
            }
        }

        /// <summary>
        /// Hot fix items that will be installed
        /// </summary>
        public HotFixItemsEnum ItemsToInstall
        {
            get
            {
                return mItemsToInstall;
            }

            set
            {
                // Setting the flags, even to the value they already hold, marks them as explicitly
                // chosen.
                ItemsToInstallIsSet = true;
                mItemsToInstall = value;
            }
        }

        /// <summary>
        /// Determines if the ItemsToInstall property is set
        /// </summary>
        public bool ItemsToInstallIsSet
        {
            get;
            private set;
        }

        /// <summary>
        /// All hot fix items that are in upgrade or hotfix file
        /// </summary>
        public HotFixItemsEnum AllItems
        {
            get
            {
                return mAllItems;
            }
            set
            {
                mAllItems = value;
            }
        }

        /// <summary>
        /// List of the files that were modified since the previous upgrade
        /// </summary>
        public List<string> ModifiedFiles
        {
            get
            {
                // Created on first read; ApplyUpgrade clears it before the file phase, and a
                // non-empty list suppresses the automatic build.
                return mModifiedFiles ?? (mModifiedFiles = new List<string>());
            }
        }

        /// <summary>
        /// Processes that was stopped during hotfix process
        /// </summary>
        public List<ProcessEntry> StoppedServices
        {
            get
            {
                return mStoppedServices;
            }
            set
            {
                mStoppedServices = value;
            }
        }

        /// <summary>
        /// If TRUE, hotfix process finish successful
        /// </summary>
        public bool Success
        {
            get
            {
                return mSuccess;
            }
            set
            {
                mSuccess = value;
            }
        }

        /// <summary>
        /// Log for CMSInstaller's GUI
        /// </summary>
        public IMessageLog MessageLog
        {
            get
            {
                return mMessageLog;
            }
            set
            {
                mMessageLog = value;
                // Forwards the new log to an existing BuildManager; a manager created later
                // receives MessageLog through its constructor instead. Reading BuildManager here
                // dereferences WebProjectInfo, so the project has to be set before the log.
                if (BuildManager != null)
                {
                    BuildManager.SetLog(value);
                }
            }
        }

        /// <summary>
        /// Returns a BuildManager instance.
        /// </summary>
        public BuildManager BuildManager
        {
            get
            {
                // Created lazily for the project's .NET version as an x86 build that reports
                // errors only; it stays null while NetVersion is None, so callers check for null
                // as CanBuildProject does.
                if ((mBuildManager == null) && (WebProjectInfo.NetVersion != NETVersionEnum.None))
                {
                    NETVersionEnum projVer = WebProjectInfo.NetVersion;

                    // The explicit cast converts the InstallationHelper enum to the
                    // WinAppFoundation enum by numeric value, so the two enums must keep matching
                    // values.
                    mBuildManager = new BuildManager(MessageLog, (WinAppFoundation.NETVersionEnum)projVer, ArchitectureEnum.x86)
                    {
                        ErrorsOnly = true
                    };
                }
                return mBuildManager;
            }
        }

        /// <summary>
        /// Gets a value indicating if applying of update requires NET version change.
        /// </summary>
        private bool IsNetMigrationRequired
        {
            get
            {
                // An upgrade of a .NET 4.0 project moves it to 4.5: Net45 DLLs are used, project
                // files are retargeted, Net45-prefixed project files are chosen and designer files
                // converted.
                return UpgradeMode && (WebProjectInfo.NetVersion == NETVersionEnum.Net40);
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Handler of the project selection.
        /// </summary>
        public delegate void ProjectSelectedHandler();

        /// <summary>
        /// Occurs when the user selects any of the projects in the dropdown.
        /// </summary>
        public event ProjectSelectedHandler ProjectSelected;

        #endregion


        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="sourcePath">Source path</param>
        /// <param name="installationPathProvider">The provider of the current system installation path</param>
        public HotfixInstaller(string sourcePath, IInstallationPathProvider installationPathProvider)
        {
            // Fails at construction because SetupPath relies on the provider later.
            if (installationPathProvider == null)
            {
                throw new ArgumentNullException("installationPathProvider");
            }
            mInstallationPathProvider = installationPathProvider;

            SourcePath = sourcePath;
            // The mode is fixed here: an upgrade-info file in the package makes this an upgrade,
            // otherwise a hotfix.
            UpgradeMode = HotfixFilesHelper.UpgradeInfoExists(sourcePath);

            // Runs after SourcePath and UpgradeMode are assigned, so both already hold their
            // values when the helper receives this instance.
            HotfixHelper.InitializeInstaller(this);

            // Reset the build manager when another project is selected
            ProjectSelected += () => mBuildManager = null;
        }


        /// <summary>
        /// Applies upgrade on selected environment.
        /// </summary>
        /// <param name="items">Flags of items that should be upgraded to selected environment.</param>
        /// <param name="worker">Reference to background worker.</param>
        /// <param name="e">Reference to background worker event arguments.</param>
        public void ApplyUpgrade(HotFixItemsEnum items, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Order of work: adjust item flags, load config and scripts, validate, copy project
            // files and DLLs, update solutions, build, run SQL, upgrade web.config, copy setup
            // files, restart services, call Url. Each copying stage checks CancellationPending and
            // returns with e.Cancel set, leaving the later stages undone. Most failures are logged
            // rather than thrown, and an early error returns before the target is changed.
            string error = null;
            var count = 0;
            // Captured before items is changed: SQLScript is stripped from items before the file
            // phase, but this flag still makes the scripts run afterwards.
            var sql = HotfixHelper.IsInItems(HotFixItemsEnum.SQLScript, items);
            WebConfigManager webConfigManager = null;
            SQLSettings scripts = null;
            string cultureCode = null;
            IEnumerable<string> files = null;

            // Set first, before the separation info, database helpers and script loading below
            // run.
            SystemContext.WebApplicationPhysicalPath = WebProjectInfo.WebProjectPath;
            SystemContext.UseWebApplicationConfiguration = true;

            // If delivered project is not a web application and CMS items are enabled, CMS_PROJ items are added.
            if (!WebProjectInfo.IsWebApplication)
            {
                // If install only CMS files, convert them to web site
                if (HotfixHelper.IsInItems(HotFixItemsEnum.CMS, items))
                {
                    // For a project that is not a web application the CMS flag is swapped for
                    // CMS_PROJ, and the package's CMS folder is converted into CMS_PROJ further
                    // down. For example, CMS plus SQLScript becomes CMS_PROJ plus SQLScript.
                    items = (items & ~HotFixItemsEnum.CMS) | HotFixItemsEnum.CMS_PROJ;
                }
            }

            var isWeb = HotfixHelper.IsInItems(HotFixItemsEnum.CMS, items) || HotfixHelper.IsInItems(HotFixItemsEnum.CMS_PROJ, items);
            if (isWeb)
            {
                // Loaded only when project files will be copied; a failure is logged and the run
                // continues.
                var exception = HotfixHelper.LoadSeparationInfo(SourcePath, WebProjectInfo.SolutionPath);
                if (exception != null)
                {
                    MessageLog.LogError(ResHelper.GetString("install.failedtoloadseparationinfo", exception), null);
                }
            }

            // Deployment mode skips web.config and the script list, so webConfigManager, scripts
            // and cultureCode stay null and Validate skips the connection tests.
            if (!DeploymentMode)
            {
                // Get web.config
                var pathToWebCfg = CMSFilesHelper.GetPathToWebConfig(WebProjectInfo.WebProjectPath);
                // A missing web.config stops the run before anything in the target is changed.
                if (!File.Exists(pathToWebCfg))
                {
                    MessageLog.LogError(ResHelper.GetString("install.webcfgnotfound"), null);
                    return;
                }

                webConfigManager = new WebConfigManager(pathToWebCfg);

                // The default UI culture is later handed to the SQL script runner.
                cultureCode = webConfigManager.GetSettingsValue("CMSDefaultUICulture");
                webConfigManager.GetConnectionString("CMSConnectionString");

                var sqlFolders = HotfixHelper.GetPaths(HotFixItemsEnum.SQLScript, SourcePath, WebProjectInfo.WebProjectPath, DeploymentMode);
                // Only the first returned SQL path is used, as the folder holding the scripts.
                var sqlFolder = sqlFolders[0];

                // Load scripts from settings.xml file if exist otherwise all scripts from SQL folder.
                var pathToSettings = HotfixFilesHelper.GetSQLInfoPath();
                if (File.Exists(pathToSettings))
                {
                    // When the database is not separated, every script is redirected to
                    // CMSConnectionString whatever the settings file names.
                    var databaseIsSeparated = SqlInstallationHelper.DatabaseIsSeparated();

                    try
                    {
                        using (var fs = new FileStream(pathToSettings, FileMode.Open))
                        {
                            var x = new XmlSerializer(typeof(SQLSettings));
                            scripts = (SQLSettings)x.Deserialize(fs);
                        }

                        // Change path of scripts
                        foreach (SQLScript script in scripts.Scripts)
                        {
                            if (!databaseIsSeparated)
                            {
                                // All scripts must be launched on CMS
                                script.ConnectionStringName = "CMSConnectionString";
                            }

                            // The settings hold bare file names; each is resolved against the
                            // package's SQL folder.
                            script.SQLFilePath = Path.Combine(sqlFolder.FromPath, script.SQLFileName);
                        }

                        // Order scripts
                        scripts.Scripts = scripts.Scripts.OrderBy(s => s.SQLLaunchOrder).ToList();
                    }
                    catch (Exception ex)
                    {
                        // A malformed settings file becomes an error that ends the run just below,
                        // before validation and before any copying.
                        error = ResHelper.GetString("steplog.hotfixxml", pathToSettings) + LogHelper.GetExceptionLogMessage(ex);
                    }
                }
                else
                {
                    // Without a settings file every .sql file in the folder runs on
                    // CMSConnectionString, in the order Directory.GetFiles returns them, which is
                    // not guaranteed to be sorted.
                    string[] scriptPathlist = Directory.GetFiles(sqlFolder.FromPath, "*.sql");
                    scripts = new SQLSettings();

                    // Add scripts to list of scripts
                    foreach (string scriptPath in scriptPathlist)
                    {
                        scripts.Scripts.Add(new SQLScript()
                        {
                            ConnectionStringName = "CMSConnectionString",
                            SQLFilePath = scriptPath
                        });
                    }
                }

                if (error != null)
                {
                    MessageLog.LogError(error, null);
                    return;
                }
            }

            // Validation sees the items before SQLScript is removed, so connections are tested
            // only when scripts were chosen and setup DLL versions only when setup files were.
            error = Validate(webConfigManager, items, scripts, worker);
            if (error != null)
            {
                MessageLog.LogError(error, null);
                return;
            }

            if (sql)
            {
                // Removed so the paths built from items below leave the SQL scripts out; the sql
                // flag keeps the choice for the script step.
                items = items & ~HotFixItemsEnum.SQLScript;
            }

            // Clear list of modified files. (Value could be changed from previous upgrade).
            ModifiedFiles.Clear();

            if (isWeb)
            {
                // Convert CMS files from web site to web application
                if (!WebProjectInfo.IsWebApplication)
                {
                    // The package's CMS folder is copied to CMS_PROJ and converted there, so the
                    // target receives web-site-shaped files while the CMS folder in the package
                    // stays as shipped.
                    var converter = new WebProjectConverter(MessageLog);
                    var projectFolder = Path.Combine(SourcePath, "CMS_PROJ");
                    var folderCopyException = HotfixFilesHelper.CopyFolders(Path.Combine(SourcePath, CMS_FOLDER), projectFolder);
                    // CopyFolders leaves the checksums out; the CMS files' checksums serve their converted copy
                    HashGenCMS.LoadFromFile(HotfixFilesHelper.GetPathToCheckSums(Path.Combine(SourcePath, CMS_FOLDER)));
                    // and the files the conversion moves keep theirs under the paths it gives them
                    HashGenCMS.MovePath(@"CMS\Global.asax.cs", @"CMS\App_Code\Global.asax.cs");
                    HashGenCMS.MovePath(@"CMS\Old_App_Code", @"CMS\App_Code");
                    HashGenCMS.MovePath(@"CMS\Old_App_WebReferences", @"CMS\App_WebReferences");
                    // A copy error is logged, yet the conversion and the rest of the run still
                    // proceed.
                    if (folderCopyException != null)
                    {
                        MessageLog.LogError(folderCopyException.Message, folderCopyException);
                    }

                    converter.ConvertToWebSite(projectFolder, Path.Combine(projectFolder, CMS_FOLDER));
                }

                // GetPaths receives the solution path here, while the DLL targets come from
                // GetDllPaths; each entry pairs a package folder with its target folder.
                var CMSprojPaths = HotfixHelper.GetPaths(items, SourcePath, WebProjectInfo.SolutionPath, DeploymentMode);

                foreach (var item in CMSprojPaths)
                {
                    // count sums the files of every copy source, recursively for project paths and
                    // top level only for DLL folders, and becomes the progress total.
                    count += CMSFilesHelper.GetFilesCount(item.FromPath, true);

                    if (!IgnoreChecksum)
                    {
                        // Checksums from each path are added to the same HashGenCMS, ahead of
                        // DeleteUpgradeFiles, which relies on them.
                        HashGenCMS.LoadFromFile(HotfixFilesHelper.GetPathToCheckSums(item.FromPath));
                    }
                }

                // A .NET 4.0 project being upgraded takes the Net45 DLLs, any other the project's
                // own mapped version. A null target list ends the run before any target file is
                // touched.
                var dllVersion = IsNetMigrationRequired ? VersionEnum.Net45 : WebProjectDllVersion;
                var dllTargets = HotfixHelper.GetDllPaths(dllVersion, SourcePath, WebProjectInfo);
                if (dllTargets == null)
                {
                    MessageLog.LogError(ResHelper.GetString("steplog.unsupporteddllsversion"), null);
                    return;
                }

                foreach (var dllTarget in dllTargets)
                {
                    count += CMSFilesHelper.GetFilesCount(dllTarget.FromPath, false);
                }

                if (UpgradeMode)
                {
                    // Deletion runs after the checksums are loaded, so edited files slated for
                    // removal are kept and listed in ModifiedFiles.
                    DeleteUpgradeFiles();
                    DeleteIntegratedTestDatabases();
                }

                // Delete AWSSDK library, because the dll cannot be deleted automatically using CMSUpgradeFiles.xml 
                // (it is an external library)
                if (!UpgradeMode && !DeploymentMode)
                {
                    // Removes AWSSDK.dll from the solution's Lib and the project's bin in hotfix
                    // runs; File.Delete is silent when the file is absent.
                    string awssdkName = "AWSSDK.dll";
                    string path1 = Path.Combine(WebProjectInfo.SolutionPath, @"Lib", awssdkName);
                    string path2 = Path.Combine(WebProjectInfo.WebProjectPath, "bin", awssdkName);
                    File.Delete(path1);
                    File.Delete(path2);
                }

                // The total goes to the UI as userState with 0 percent; with nothing to copy a
                // total of 1 is sent instead and matched by the single progress step at the end of
                // the method.
                if (count > 0)
                {
                    // To show correct progress value.
                    worker.ReportProgress(0, count);

                    MessageLog.LogEvent(ResHelper.GetString("steplog.startcopy"), EventTypeEnum.Data);

                    foreach (var item in CMSprojPaths)
                    {
                        // CopyFiles reports progress per folder and may set e.Cancel itself; the
                        // check below stops before the next path.
                        CopyFiles(item.FromPath, item.ToPath, item.FromPath, worker, e, SourcePath);

                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    worker.ReportProgress(0, 1);
                }

                // Backup and copy DLLs
                foreach (var item in dllTargets)
                {
                    // Logs the DLL source folder relative to the package, for example DLLs\net45
                    // for SourcePath\DLLs\net45.
                    MessageLog.LogEvent(item.FromPath.Substring(SourcePath.Length + 1), EventTypeEnum.Data);
                    var dllFiles = Directory.GetFiles(item.FromPath, "*", SearchOption.TopDirectoryOnly);

                    for (int i = 0; i < dllFiles.Length; i++)
                    {
                        string srcPath = dllFiles[i];
                        // The substring keeps the leading separator, so appending it to ToPath
                        // gives the target: with FromPath X\DLLs\net45 the file
                        // X\DLLs\net45\Foo.dll yields \Foo.dll and the target ToPath\Foo.dll.
                        string dllName = srcPath.Substring(item.FromPath.Length);
                        string dstPath = item.ToPath + dllName;

                        try
                        {
                            if (!Directory.Exists(item.ToPath))
                            {
                                Directory.CreateDirectory(item.ToPath);
                            }

                            // Files rejected by CanCopyDll are skipped silently and add no
                            // progress step.
                            if (CanCopyDll(srcPath, dstPath))
                            {
                                IORetryCaller.TryCopyFile(srcPath, dstPath);
                                // Copy XML documentation if not exists in destination path
                                CopyXMLDocumentation(dstPath);
                                worker.ReportProgress(1);
                                MessageLog.LogEvent(dstPath, EventTypeEnum.Silent);
                            }
                        }
                        catch (IORetryException ex)
                        {
                            MessageLog.LogEvent(String.Format(ResHelper.GetString("steplog.copyingfailed"), srcPath), EventTypeEnum.Data);
                            // After the user resolves the problem, decrementing i makes the loop
                            // retry the same DLL; if cancellation is pending the wait is skipped
                            // and the check below ends the run.
                            ReportExceptionAndWaitForResolution(worker, ex);
                            i--;
                        }
                        catch
                        {
                            // Any other failure is logged and that DLL is skipped.
                            MessageLog.LogEvent(String.Format(ResHelper.GetString("steplog.copyingfailed"), srcPath), EventTypeEnum.Data);
                        }

                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // To automatically update solution folders
                foreach (var solution in files ?? Directory.GetFiles(WebProjectInfo.SolutionPath, "*.sln"))
                {
                    // Each .sln in the solution folder gets its Lib and Lib\MVC solution folders
                    // refreshed and is saved; cancellation is checked after each one.
                    var slnManager = new SlnManager(solution);
                    slnManager.UpdateSolutionFolder("Lib");
                    slnManager.UpdateSolutionFolder(@"Lib\MVC");
                    slnManager.Save();

                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Only web applications have designer files to convert after the move from 4.0 to
                // 4.5.
                if (IsNetMigrationRequired && WebProjectInfo.IsWebApplication)
                {
                    var converter = new WebProjectConverter(MessageLog);
                    converter.ConvertDesignerFiles(WebProjectInfo.WebProjectPath);
                }

                // Copy hotfix.txt file.
                var pathToHotfixTxt = CMSFilesHelper.GetPathToHotfixTxtFile(Path.Combine(SourcePath, CMS_FOLDER, CMS_FOLDER));
                // hotfix.txt comes from the package's CMS\CMS folder, since CopyFiles skips it,
                // and replaces any existing copy in the project; the Install folder is created
                // first because File.Copy does not create directories. A failure here is logged
                // and the run goes on.
                if (File.Exists(pathToHotfixTxt))
                {
                    try
                    {
                        var installFolder = Path.Combine(WebProjectInfo.WebProjectPath, @"App_Data\Install");
                        if (!Directory.Exists(installFolder))
                        {
                            Directory.CreateDirectory(installFolder);
                        }

                        File.Copy(pathToHotfixTxt, CMSFilesHelper.GetPathToHotfixTxtFile(WebProjectInfo.WebProjectPath), true);
                    }
                    catch(Exception ex)
                    {
                        MessageLog.LogError(ex.Message, ex);
                    }
                }

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Building is skipped whenever files were left as .new copies, because those
                // project files were not updated.
                if (PerformBuild && CanBuildProject && !ModifiedFiles.Any())
                {
                    string path = CMSFilesHelper.GetSolutionFilePath(WebProjectInfo.SolutionPath);
                    BuildManager.Build(path);
                }

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Run database scripts
            if (sql)
            {
                // Scripts run only after project files and DLLs are in place, using the connection
                // strings Validate stored on each script.
                HotfixHelper.RunSQLScripts(scripts, cultureCode, MessageLog);
            }

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Upgrade web.config
            if (isWeb && UpgradeMode)
            {
                // Only upgrades transform web.config; hotfixes leave it as it is.
                UpgradeWebConfig(SourcePath, WebProjectInfo.WebProjectPath, worker);
            }

            // Set up files
            if (HotfixHelper.IsInItems(HotFixItemsEnum.SetupFiles, items))
            {
                MessageLog.LogEvent(ResHelper.GetString("steplog.startcopy"), EventTypeEnum.Data);
                // Setup files go to the local program-files location, not to the web project.
                CopySetupFiles(SourcePath, SetupPath, worker, e);
            }

            // Restart stopped services
            if (Success && (StoppedServices != null && StoppedServices.Count > 0))
            {
                var helper = new ProcessHelper(MessageLog);

                foreach (ProcessEntry service in StoppedServices)
                {
                    helper.StartProcess(service);
                }
            }

            // Call Url after hotfix.
            if (Url != null)
            {
                // The request is started asynchronously and not awaited; exceptions raised while
                // starting it, such as a malformed Url, are logged.
                try
                {
                    using (var wc = new WebClient())
                    {
                        wc.OpenReadAsync(new Uri(Url));
                    }
                }
                catch (Exception ex)
                {
                    MessageLog.LogError(ex.Message, ex);
                }
            }

            // This prevents bug with 100% progress, when zero files are copying.
            if (count == 0)
            {
                worker.ReportProgress(1);
            }
        }

        /// <summary>
        /// Reports exception to the logger and waits for resolution before the work continues.
        /// </summary>
        /// <param name="worker">Background worker.</param>
        /// <param name="ex">Exception to log.</param>
        private void ReportExceptionAndWaitForResolution(BackgroundWorker worker, Exception ex)
        {
            // Nothing is reported once the user has cancelled, so the caller's retry loop reaches
            // its cancellation check instead of blocking.
            if (worker.CancellationPending)
            {
                return;
            }

            // The exception travels as userState with 0 progress, letting the UI show it and offer
            // a resolution.
            worker.ReportProgress(0, ex);

            // Blocks the worker thread until ExceptionResolved is set; there is no timeout.
            ExceptionResolved.WaitOne();
        }

        /// <summary>
        /// Copies selected files to setup directory
        /// </summary>
        /// <param name="src">Source path</param>
        /// <param name="dst">Destination path</param>
        /// <param name="baseSrcPath">Base source path - all subdirectories will be added to this value to make up the full path for the current directory</param>
        /// <param name="worker">Background worker</param>
        /// <param name="e">Background worker event arguments</param>
        /// <param name="pathToHotfix">Path to hotfix</param>
        private void CopyFiles(string src, string dst, string baseSrcPath, BackgroundWorker worker, DoWorkEventArgs e, string pathToHotfix)
        {
            // Recursively mirrors src into dst. Destination paths are compared in lower case
            // against HotfixHelper.SeparatedFolders and SeparatedFiles: a listed folder is skipped
            // with all its contents and a listed file is left out. Subfolders are handled before
            // the folder's own files.
            if (HotfixHelper.SeparatedFolders.Contains(dst.ToLowerInvariant()))
            {
                return;
            }
            
            // Copy sub directories first, then directory itself
            var dirs = Directory.GetDirectories(src);
            foreach (var dir in dirs)
            {
                var srcFolder = Path.Combine(src, Path.GetFileName(dir));
                var dstFolder = Path.Combine(dst, Path.GetFileName(dir));

                // Checked here as well so a separated child folder is never entered.
                if (!HotfixHelper.SeparatedFolders.Contains(dstFolder.ToLowerInvariant()))
                {
                    CopyFiles(srcFolder, dstFolder, baseSrcPath, worker, e, pathToHotfix);
                }
            }

            // Checked after recursion so a cancel raised deep in the tree stops every level as it
            // unwinds.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Only shallow folders are logged: the path relative to the package must have fewer
            // than seven segments, so CMS\CMS\App_Data\Install, with four, is logged and deeper
            // folders are not.
            if (src.Substring(pathToHotfix.Length + 1).Split(Path.DirectorySeparatorChar).Length < 7)
            {
                MessageLog.LogEvent(src.Substring(pathToHotfix.Length + 1), EventTypeEnum.Data);
            }

            // Separated files are matched by their destination path, not by the source path.
            var fileList = Directory.GetFiles(src)
                                    .ToList()
                                    .Where(i => !HotfixHelper.SeparatedFiles.Contains(Path.Combine(dst, Path.GetFileName(i)).ToLowerInvariant()))
                                    .ToList();

            if (!Directory.Exists(dst))
            {
                Directory.CreateDirectory(dst);
            }

            // Number of 20-file progress batches already reported for this folder.
            var progress = 0;

            for (int i = 0; i < fileList.Count; i++)
            {
                var file = fileList[i];

                if (worker.CancellationPending)
                {
                    e.Cancel = true; 
                    return;
                }

                try
                {
                    // May rename a .csproj, or return null to skip checksum.txt, hotfix.txt and
                    // project files meant for another platform.
                    string destinationFileName = ConvertSpecialFileNames(file);

                    // Do not copy files which are used only for other CMSApp type.
                    if (string.IsNullOrEmpty(destinationFileName))
                    {
                        continue;
                    }

                    var destinationFilePath = Path.Combine(dst, destinationFileName);
                    // A file new to the target is copied as is, without a checksum check; a new
                    // .csproj also has the separated items stripped from it.
                    if (!File.Exists(destinationFilePath))
                    {
                        File.Copy(file, destinationFilePath, true);
                        MessageLog.LogEvent(destinationFilePath, EventTypeEnum.Silent);

                        // Remove separated files from project
                        if (string.Equals(Path.GetExtension(destinationFileName), ".csproj", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var csProjManager = new CSProjManager(destinationFilePath);
                            csProjManager.RemoveFromProject(HotfixHelper.SeparatedFiles.Union(HotfixHelper.SeparatedFolders));
                        }

                        continue;
                    }

                    // For existing targets: project files and solution files are merged, and every
                    // other file is overwritten only when its checksum shows no local edit.
                    var extension = Path.GetExtension(destinationFilePath);

                    // Merge projects
                    if (string.Equals(extension, ".csproj", StringComparison.InvariantCultureIgnoreCase))
                    {
                        #region "Merge project files"

                        // The target project is edited in place and the package project merged
                        // into it after the target is adjusted; separated items are removed last,
                        // so the merge cannot bring them back.
                        var destination = new CSProjManager(destinationFilePath);

                        // Update NET version of destination CMSApp project.
                        if (IsNetMigrationRequired)
                        {
                            // The target is retargeted from 4.0 to Net45 before the merge.
                            destination.UpgradeTargetFramework(NETVersionEnum.Net45, "4.0");
                        }

                        // Do not include CMSApp_MVC
                        // there could be project reference from CMSApp.csproj and it fails
                        if (destinationFilePath.EndsWith("CMSApp.csproj"))
                        {
                            destination.RemoveFromProject(new[] { "CMSApp_MVC.csproj" });
                        }

                        // CMSApp source code contains postbuild event that copies DLLs from deprecated location - remove it.
                        if (!string.IsNullOrEmpty(destination.PostBuildAction))
                        {
                            // Removes xcopy commands copying ..\Lib, ..\Lib\MVC or ..\Lib\Azure
                            // into the target directory with /y /r, together with one trailing
                            // line break; other post-build commands stay.
                            const string commandPattern =
                                @"xcopy\s+""\$\(ProjectDir\)\.\.\\Lib\\(\*|MVC\\\*|Azure\\\*)""\s+""\$\(TargetDir\)""\s+/y\s+/r\s*(\r\n){0,1}";
                            var strippedAction = Regex.Replace(destination.PostBuildAction, commandPattern, "");
                            destination.PostBuildAction = strippedAction;
                        }
                        
                        var source = new CSProjManager(file);
                        destination.MergeWith(source);
                        destination.RemoveFromProject(HotfixHelper.SeparatedFiles.Union(HotfixHelper.SeparatedFolders));
                        
                        MessageLog.LogEvent(destinationFilePath, EventTypeEnum.Silent);

                        #endregion
                    }
                    else if (string.Equals(extension, ".sln", StringComparison.InvariantCultureIgnoreCase))
                    {
                        #region "Merge solutions"

                        var destination = new SlnManager(destinationFilePath);
                        var source = new SlnManager(file);
                        // After merging, the project with this fixed GUID is removed from the
                        // result when present, and the solution is saved.
                        destination.MergeWith(source);

                        Guid cmsAppMvcGuid = new Guid("EF510AB9-7BEB-4B8B-A88E-BD1AE1989E8E");
                        var project = destination.Projects.FirstOrDefault(item => item.ProjectGuid == cmsAppMvcGuid);
                        if (project != null)
                        {
                            destination.RemoveProject(project, true);
                        }

                        destination.Save();

                        #endregion
                    }
                    else
                    {
                        #region "Hash checking for files"

                        // Remove read-only attribute
                        var attributes = File.GetAttributes(destinationFilePath) & ~FileAttributes.ReadOnly;
                        // Read-only is cleared first, since overwriting a read-only file with
                        // File.Copy fails.
                        File.SetAttributes(destinationFilePath, attributes);

                        if (!IgnoreChecksum)
                        {
                            // The patterns are tested against the destination file name, so a name
                            // such as Foo.dll always overwrites.
                            if (ChecksumExceptions.All(r => !r.IsMatch(destinationFileName)))
                            {
                                // Check hash only for files that are not in exception
                                if (!HashGenCMS.CheckHash(file, baseSrcPath, HashGenerator.CalculateHashForFile(destinationFilePath)))
                                {
                                    // CheckHash gets the package file, its base folder and the
                                    // target's current hash; on false the target is kept and the
                                    // package version is written beside it as .new, made writable
                                    // and listed in ModifiedFiles.
                                    File.Copy(file, destinationFilePath + NEW_FILE_EXTENSION, true);

                                    // Remove read-only attribute
                                    attributes = File.GetAttributes(destinationFilePath + NEW_FILE_EXTENSION) & ~FileAttributes.ReadOnly;
                                    File.SetAttributes(destinationFilePath + NEW_FILE_EXTENSION, attributes);

                                    MessageLog.LogEvent(String.Format(ResHelper.GetString("steplog.modifiedfile"), destinationFilePath), EventTypeEnum.Silent);
                                    ModifiedFiles.Add(destinationFilePath);
                                    continue;
                                }
                            }

                            var lang = file;
                            // Overwrites through IORetryCaller; an IORetryException here leads to
                            // the pause-and-retry below.
                            IORetryCaller.TryCopyFile( lang, destinationFilePath);
                        }
                        else
                        {
                            var lang = file;
                            IORetryCaller.TryCopyFile(lang, destinationFilePath);
                        }

                        MessageLog.LogEvent(destinationFilePath, EventTypeEnum.Silent);

                        #endregion
                    }
                }
                catch (IORetryException ex)
                {
                    MessageLog.LogEvent(String.Format(ResHelper.GetString("steplog.copyingfailed"), file), EventTypeEnum.Data);

                    ReportExceptionAndWaitForResolution(worker, ex);

                    // Retries the same file once the problem is resolved; the finally block still
                    // runs for this pass with i already lowered.
                    i--;
                }
                catch
                {
                    MessageLog.LogEvent(String.Format(ResHelper.GetString("steplog.copyingfailed"), file), EventTypeEnum.Data);
                }
                finally
                {
                    // With i counting from 0, ReportProgress(20) fires when i reaches 20, 40, 60
                    // and so on: at i = 20, 20 / 20 = 1 exceeds progress 0, so 20 is reported and
                    // progress becomes 1, while i = 21 to 39 give 1 and report nothing.
                    if (i / 20 > progress)
                    {
                        worker.ReportProgress(20);
                        progress++;
                    }
                }
            }

            // A final report carries the folder's full file count.
            worker.ReportProgress(fileList.Count);
        }

        /// <summary>
        /// Copies xml documentation file to destination path if not exists
        /// </summary>
        /// <param name="dstDll">Destination dll path</param>
        private void CopyXMLDocumentation(string dstDll)
        {
            // Destination path
            string xmlPath = Path.ChangeExtension(dstDll, "xml");

            // An existing XML doc file is kept; otherwise the same name is looked up under the
            // package's DLLs\xmldoc folder. For bin\Foo.dll the target is bin\Foo.xml and the
            // source SourcePath\DLLs\xmldoc\Foo.xml; when the source is absent nothing happens.
            if (!File.Exists(xmlPath))
            {
                string fileName = Path.GetFileName(xmlPath);
                string srcXML = SourcePath + "\\DLLs\\xmldoc\\" + fileName;

                if (File.Exists(srcXML))
                {
                    IORetryCaller.TryCopyFile(srcXML, xmlPath);
                }
            }
        }

        /// <summary>
        /// Determines whether the selected file can be updated. There are placed some exceptions for application.
        /// </summary>
        /// <returns>TRUE if selected DLL can be update; otherwise FALSE.</returns>
        private bool CanCopyDll(string filePath, string destinationPath)
        {
            // An empty path is never copied.
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            // Only the source path is lower-cased for the suffix tests below; the separated-file
            // test lower-cases the destination instead.
            filePath = filePath.ToLower();

            // Do not copy checksum.txt file into root folder.
            if (filePath.EndsWith("checksum.txt"))
            {
                return false;
            }

            // A project that is not a web application keeps its own CMSApp.dll and
            // CMSAppAppCode.dll.
            if (!WebProjectInfo.IsWebApplication)
            {
                // all assemblies should be updated in DLL-only setup
                if (filePath.EndsWith("cmsapp.dll") || filePath.EndsWith("cmsappappcode.dll"))
                {
                    return false;
                }
            }

            // Do not copy AWSSDK.dll, because it is an external library stored outside the CMS bin folder
            if (filePath.EndsWith("awssdk.dll"))
            {
                return false;
            }

            if (HotfixHelper.SeparatedFiles.Contains(destinationPath.ToLowerInvariant()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upgrades web.config using source files
        /// </summary>
        /// <param name="updatePackagePath"></param>
        /// <param name="webProjectPath"></param>
        /// <param name="worker"></param>
        public void UpgradeWebConfig(string updatePackagePath, string webProjectPath, BackgroundWorker worker)
        {
            // Does nothing when the project maps to no DLL version. File names come from the
            // version's enum name, so Net46 gives Config\Net46.config and Config\Net46.transform
            // in the package.
            if (WebProjectDllVersion != null)
            {
                var pathToWebCfg = CMSFilesHelper.GetPathToWebConfig(webProjectPath);
                var pathToConfig = Path.Combine(updatePackagePath, @"Config", WebProjectDllVersion + ".config");
                var pathToTransform = Path.Combine(updatePackagePath, @"Config", WebProjectDllVersion + ".transform");

                // Deployment mode never edits web.config; it only places the full package config
                // beside it as web.config.new.
                var modifyFileSystem = DeploymentMode;

                if (!DeploymentMode)
                {
                    // Do upgrade and save it.
                    try
                    {
                        var manager = new WebConfigManager(pathToWebCfg);

                        // Outside deployment mode the transform is applied to the project's
                        // web.config itself.
                        manager.UpdateConfig(pathToTransform);

                        // An empty or missing hash salt gets a new random GUID and the config is
                        // saved; an existing salt is kept.
                        if (string.IsNullOrEmpty(manager.GetSettingsValue("CMSHashStringSalt")))
                        {
                            manager.SetSettingsValue("CMSHashStringSalt", Guid.NewGuid().ToString());
                            manager.SaveConfig();
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the full package config is written as web.config.new instead
                        // and that path goes into ModifiedFiles.
                        modifyFileSystem = true;

                        MessageLog.LogError(String.Format(ResHelper.GetString("steplog.modifiedfile"), pathToWebCfg), ex);
                        ModifiedFiles.Add(pathToWebCfg + NEW_FILE_EXTENSION);
                    }
                }

                // Make copy of web.config file with new extension
                if (modifyFileSystem)
                {
                    // When the package has no config for this version, no .new file is written.
                    if (File.Exists(pathToConfig))
                    {
                        var pathToNewWebCfg = pathToWebCfg + NEW_FILE_EXTENSION;
                        File.Copy(pathToConfig, pathToNewWebCfg, true);
                    }
                }
            }
        }

        /// <summary>
        /// Stops web or CMS app depends on offline value
        /// </summary>
        public void StopApplication()
        {
            // With OfflineUseDefault the package's offline page is used; otherwise the project's
            // own offline-page path with an underscore appended is passed to IISHelper.
            var offline = OfflineUseDefault ? HotfixFilesHelper.GetPathToAppOffline(SourcePath) : HotfixFilesHelper.GetPathToAppOffline(WebProjectInfo.WebProjectPath) + '_';

            WinAppFoundation.IISHelper.TakeApplicationOffline(WebProjectInfo.WebProjectPath, offline);
        }

        /// <summary>
        /// Brings application online by deleting App_Offline.htm
        /// </summary>
        public void StartApplication()
        {
            // OfflineDelete is passed inverted as the second argument.
            WinAppFoundation.IISHelper.BringApplicationOnline(WebProjectInfo.WebProjectPath, !OfflineDelete);
        }

        /// <summary>
        /// Checks and returns if program files are existing and if CMS dlls and source files are same version
        /// </summary>
        public bool CheckProgramFiles()
        {
            CMSVersion sourceDLLVersion;
            CMSVersion targetDLLVersion;

            // An empty SetupPath gives false without reading versions; otherwise the result is
            // true only when package and installed DLL versions match, and the versions themselves
            // are discarded.
            return (!string.IsNullOrEmpty(SetupPath) && HotfixHelper.CheckSourceAndTargetDLLVersion(SourcePath, SetupPath, out sourceDLLVersion, out targetDLLVersion));
        }


        /// <summary>
        /// Raises the ProjectSelected event
        /// </summary>
        protected virtual void OnProjectSelected()
        {
            // The null check avoids invoking an event with no subscribers, though the constructor
            // always adds one.
            if (ProjectSelected != null)
            {
                ProjectSelected();
            }
        }


        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="webConfigManager">Reference to a web config</param>
        /// <param name="items">Items that should be upgraded</param>
        /// <param name="scripts">SQL scripts</param>
        /// <param name="worker">Background worker</param>
        /// <returns>Error message if validation fails</returns>
        private string Validate(WebConfigManager webConfigManager, HotFixItemsEnum items, SQLSettings scripts, BackgroundWorker worker)
        {
            // Returns the first error found, or null. Checks in order: the solution folder exists,
            // the package folder exists and is not empty, database connections when scripts are to
            // run, and DLL versions when setup files are to be installed.
            if (!Directory.Exists(WebProjectInfo.SolutionPath))
            {
                return ResHelper.GetString("install.targetpathdoesnotexist");
            }
            if ((!Directory.Exists(SourcePath)) || (Directory.GetFileSystemEntries(SourcePath).Length == 0))
            {
                return ResHelper.GetString("install.nohotfixfiles");
            }

            // Connection tests run only when web.config and the script list were loaded, that is
            // outside deployment mode, and SQL scripts were chosen.
            if ((webConfigManager != null) && (scripts != null) && HotfixHelper.IsInItems(HotFixItemsEnum.SQLScript, items))
            {
                MessageLog.LogEvent(ResHelper.GetString("install.testingdbconn"), EventTypeEnum.Data);

                foreach (SQLScript script in scripts.Scripts)
                {
                    // Azure projects use ConnectionString for every script; others read the
                    // script's named string from web.config. The value is stored on the script and
                    // used later when it runs.
                    script.ConnectionString = WebProjectInfo.IsAzureProject ? ConnectionString : webConfigManager.GetConnectionString(script.ConnectionStringName);

                    if (script.ConnectionString != null)
                    {
                        var ex = SqlInstallationHelper.TestConnection(script.ConnectionString);
                        if (ex != null)
                        {
                            return ResHelper.GetString("install.testconnectionfailed", script.ConnectionStringName) + Environment.NewLine + LogHelper.GetExceptionLogMessage(ex);
                        }

                        continue;
                    }

                    // A script whose connection string is not found fails validation, naming that
                    // string.
                    return ResHelper.GetString("install.connstringnotspecified", script.ConnectionStringName);
                }
            }

            // Only installation process is controlling DLL version of instance.
            if (HotfixHelper.IsInItems(HotFixItemsEnum.SetupFiles, items))
            {
                CMSVersion sourceCMSVersion = null;
                CMSVersion destinationCMSVersion = null;
                if (!HotfixHelper.CheckSourceAndTargetDLLVersion(SourcePath, SetupPath, out sourceCMSVersion, out destinationCMSVersion))
                {
                    // A version that could not be read appears as the "unknown" text in the
                    // message.
                    var sourceBuild = sourceCMSVersion.VersionInitialized ? sourceCMSVersion.MainVersion : ResHelper.GetString("install.unknowndllversion");
                    var targetBuild = destinationCMSVersion.VersionInitialized ? destinationCMSVersion.MainVersion : ResHelper.GetString("install.unknowndllversion");
                    return ResHelper.GetString("install.sourcedllsandsetupdllversionsdoesnotmatch", sourceBuild, targetBuild);
                }
            }

            return null;
        }


        /// <summary>
        /// Converts any filename that is in CMS folder, but need to be deployed into different location.
        /// </summary>
        /// <param name="sourceName">Name of the source file.</param>
        /// <returns>Converted file name or NULL if file should not be deployed.</returns>
        private string ConvertSpecialFileNames(string sourceName)
        {
            // Do not copy checksum.txt file.
            if (sourceName.EndsWith("checksum.txt"))
            {
                // checksum.txt is matched case-sensitively with the current culture, hotfix.txt
                // case-insensitively.
                return null;
            }
            
            // Do not copy hotfix.txt file because the hotfix code takes this file from the sub folder CMS.
            if (sourceName.EndsWith("hotfix.txt", true, null))
            {
                return null;
            }

            // Files other than project files keep their name.
            string destinationName = Path.GetFileName(sourceName);

            // Special convertor for project files.
            if (destinationName.EndsWith(".csproj", StringComparison.InvariantCultureIgnoreCase))
            {
                string pattern;
                // Project files in the package carry a platform prefix: "azure_" for Azure,
                // "Net45_" for a 4.0 upgrade, otherwise the project's NetVersion name plus an
                // underscore. For example, a Net46 project turns Net46_CMSApp.csproj into
                // CMSApp.csproj.
                if (WebProjectInfo.IsAzureProject)
                {
                    pattern = "azure_";
                }
                else if (IsNetMigrationRequired)
                {
                    pattern = string.Format("{0}_", NETVersionEnum.Net45);
                }
                else
                {
                    pattern = string.Format("{0}_", WebProjectInfo.NetVersion);
                }

                if (destinationName.StartsWith(pattern, StringComparison.InvariantCultureIgnoreCase))
                {
                    destinationName = destinationName.Substring(pattern.Length);
                }
                else
                {
                    // A project file without the matching prefix, including one with no prefix at
                    // all, is skipped.
                    destinationName = null;
                }
            }

            return destinationName;
        }

        /// <summary>
        /// Reads information about files, that will be deleted and items that will be updated during upgrade.
        /// </summary>
        private void DeleteUpgradeFiles()
        {
            // Reads the package's upgrade list; when the file is missing there is nothing to
            // delete or update.
            var filePath = HotfixFilesHelper.GetPathToUpgradeInfo(SourcePath);
            if (File.Exists(filePath))
            {
                // Opened outside the try so the finally block can dispose it; a deserialization
                // error is logged silently and the remaining steps are skipped.
                var fs = new FileStream(filePath, FileMode.Open);

                try
                {
                    var x = new XmlSerializer(typeof(UpgradeItemsList));
                    var items = (UpgradeItemsList)x.Deserialize(fs);

                    if (items != null)
                    {
                        // Delete files
                        if ((items.SourceItemsToRemove != null) && (items.SourceItemsToRemove.Count > 0))
                        {
                            // Items to remove are relative to the solution folder.
                            DeleteFiles(items.SourceItemsToRemove, WebProjectInfo.SolutionPath);

                            if (WebProjectInfo.IsWebApplication)
                            {
                                // In a web application the removed paths are also dropped from
                                // every .csproj anywhere under the solution.
                                var projects = Directory.GetFiles(WebProjectInfo.SolutionPath, "*.csproj", SearchOption.AllDirectories);
                                foreach (var p in projects)
                                {
                                    var csproj = new CSProjManager(p);
                                    csproj.RemoveFromProject(items.SourceItemsToRemove.Select(i => Path.Combine(WebProjectInfo.SolutionPath, i)));
                                }
                            }

                            // Runs after the deletions so parent folders they emptied are removed
                            // too.
                            DeleteEmptyFolders(items.SourceItemsToRemove);
                        }

                        // Update files
                        if ((items.UpdateItems != null) && (items.UpdateItems.Count > 0))
                        {
                            // Text replacements apply to paths relative to the web project, not
                            // the solution.
                            UpdateFiles(items.UpdateItems, WebProjectInfo.WebProjectPath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageLog.LogError(ex.Message, ex, EventTypeEnum.Silent);
                }
                finally
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes integrated test databases for all full versions of CMS which uses this environment as their source,
        /// because any new upgrade or hotfix will not work with older version control files
        /// (when only new hotfix will be applied without upgrade package, but with old version of CMS then the system is broken).
        /// </summary>
        private void DeleteIntegratedTestDatabases()
        {
            const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

            try
            {
                string integratedTestMainPath = Path.Combine(WebProjectInfo.SolutionPath, "TestDatabases");
                if (Directory.Exists(integratedTestMainPath))
                {
                    // Matches only MASTER or INSTANCE data and log files named with an 8-digit and
                    // a 6-digit group, such as CMSTEST_12345678_123456_MASTER.mdf or
                    // CMSTEST_12345678_123456_INSTANCE_log.ldf; other CMSTEST_ files stay.
                    var databaseFileNameRegex = new Regex(@"\\CMSTEST_\d{8}_\d{6}_(MASTER|INSTANCE)(_log\.ldf|\.mdf)$", Options);

                    var testDatabasesToDelete = Directory.GetFiles(integratedTestMainPath, "CMSTEST_*.*")
                                                         .Where(f => databaseFileNameRegex.IsMatch(f))
                                                         .ToList();

                    if (testDatabasesToDelete.Any())
                    {
                        MessageLog.LogEvent(ResHelper.GetString("install.deletingintegrationtestdatabases"), EventTypeEnum.ActionStart);

                        foreach (var testDatabaseToDelete in testDatabasesToDelete)
                        {
                            try
                            {
                                // Deleted without a checksum check; each failure is logged and the
                                // remaining files are still tried.
                                DeleteSingleFileInternal(testDatabaseToDelete);
                            }
                            catch
                            {
                                MessageLog.LogError(string.Format(ResHelper.GetString("install.failedtodeletefile"), testDatabaseToDelete), null, EventTypeEnum.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors while listing the folder are logged and do not stop the upgrade.
                MessageLog.LogError(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes empty folders
        /// </summary>
        /// <param name="items">Relative path to items</param>
        private void DeleteEmptyFolders(IEnumerable<string> items)
        {
            if (items == null)
            {
                return;
            }

            var l = new List<string>();

            foreach (var item in items)
            {
                var dir = item;
                // Collects every ancestor of each item. For A\B\c.txt this adds A\B, A and the
                // empty string, which stands for the solution folder itself.
                do
                {
                    dir = Path.GetDirectoryName(dir);

                    l.Add(dir);
                }
                while (!String.IsNullOrEmpty(dir));
            }

            // Longest paths first, so a child folder is removed before its parent is tested;
            // duplicates are dropped.
            l = l.Distinct().OrderByDescending(x => x.Length).ToList();

            foreach (var item in l)
            {
                var fullPath = Path.Combine(WebProjectInfo.SolutionPath, item);

                // A folder is deleted only when it exists and is empty at that moment.
                if (Directory.Exists(fullPath) && !Directory.EnumerateFileSystemEntries(fullPath).Any())
                {
                    Directory.Delete(fullPath);
                }
            }
        }

        /// <summary>
        /// Deletes files from a web application
        /// </summary>
        /// <param name="paths">List of relative paths that should be deleted</param>
        /// <param name="basePath">Base web application</param>
        private void DeleteFiles(IEnumerable<string> paths, string basePath)
        {
            foreach (var item in paths)
            {
                // The leading separator is trimmed because Path.Combine would otherwise treat the
                // item as rooted and drop basePath.
                var fullPath = Path.Combine(basePath, item.TrimStart(Path.DirectorySeparatorChar));

                // Folder
                if (Directory.Exists(fullPath))
                {
                    // Remove all files
                    var files = Directory.GetFiles(fullPath, "*", SearchOption.AllDirectories);
                    // Each file goes through the checksum test, so edited files survive and keep
                    // their folders in place.
                    foreach (var f in files)
                    {
                        DeleteSingleFile(f, basePath);
                    }

                    // Remove folder
                    var dirs = Directory.GetDirectories(fullPath, "*", SearchOption.AllDirectories).ToList();
                    // The folder itself joins its descendants; each one that holds no files, even
                    // in its subfolders, is deleted recursively, so folders containing kept files
                    // remain.
                    dirs.Add(fullPath);

                    foreach (var d in dirs)
                    {
                        if (Directory.Exists(d))
                        {
                            files = Directory.GetFiles(d, "*", SearchOption.AllDirectories);
                            if (files.Length == 0)
                            {
                                try
                                {
                                    Directory.Delete(d, true);
                                }
                                catch (Exception ex)
                                {
                                    // The message names the top folder even when a subfolder
                                    // failed.
                                    MessageLog.LogError(string.Format(ResHelper.GetString("install.failedtodeletefolder"), fullPath), ex);
                                }
                            }
                        }
                    }
                }
                // File
                else
                {
                    // Anything not a folder is treated as a file; a path that does not exist is
                    // ignored by DeleteSingleFile.
                    DeleteSingleFile(fullPath, basePath);
                }
            }
        }

        /// <summary>
        /// Deletes single file.
        /// </summary>
        /// <param name="fullPath">Path to file</param>
        /// <param name="basePath">Path to root for validation of hash</param>
        private void DeleteSingleFile(string fullPath, string basePath)
        {
            if (File.Exists(fullPath))
            {
                try
                {
                    // The hash is computed first; files matching ChecksumExceptions are deleted
                    // without comparison.
                    var hash = HashGenerator.CalculateHashForFile(fullPath);

                    if (!IgnoreChecksum)
                    {
                        // Check hash for files, that are not in exceptions
                        if (ChecksumExceptions.All(r => !r.IsMatch(Path.GetFileName(fullPath))))
                        {
                            // A file failing CheckHash is kept and listed in ModifiedFiles; when
                            // it is the first file handled, a heading line is added to that list
                            // too, so ModifiedFiles can hold text that is not a path.
                            if (!HashGenCMS.CheckHash(fullPath, basePath, hash))
                            {
                                if (firstFileToDelete)
                                {
                                    ModifiedFiles.Add(ResHelper.GetString("stepoverview.filestodelete"));

                                    MessageLog.LogEvent(ResHelper.GetString("install.deleting"), EventTypeEnum.Data);
                                    firstFileToDelete = false;
                                }

                                ModifiedFiles.Add(fullPath);
                                MessageLog.LogEvent(String.Format(ResHelper.GetString("steplog.modifiedfile"), fullPath), EventTypeEnum.Silent);
                                return;
                            }
                        }
                    }

                    if (firstFileToDelete)
                    {
                        MessageLog.LogEvent(ResHelper.GetString("install.deleting"), EventTypeEnum.Data);
                        firstFileToDelete = false;
                    }

                    // The source-code heading is logged once, and only for source-code projects.
                    if (WebProjectInfo.IsSourceCode && firstSourceFileToDelete)
                    {
                        MessageLog.LogEvent(ResHelper.GetString("install.deletingsource"), EventTypeEnum.Data);
                        firstSourceFileToDelete = false;
                    }

                    DeleteSingleFileInternal(fullPath);
                }
                catch
                {
                    // Any error is logged and the file is left in place.
                    MessageLog.LogError(string.Format(ResHelper.GetString("install.failedtodeletefile"), fullPath), null);
                }
            }
        }

        /// <summary>
        /// Deletes single file (part of the logic from DeleteSingleFile method without the checks).
        /// </summary>
        /// <param name="fullPath">Path to file</param>
        private void DeleteSingleFileInternal(string fullPath)
        {
            // Remove also the XML documentation and debug symbols of an assembly
            if (".dll".Equals(Path.GetExtension(fullPath), StringComparison.InvariantCultureIgnoreCase))
            {
                // For Foo.dll, Foo.xml and Foo.pdb beside it are removed first when present.
                var otherFilesToRemove = new[]
                {
                    Path.ChangeExtension(fullPath, ".xml"), 
                    Path.ChangeExtension(fullPath, ".pdb")
                };

                foreach (var otherFileToRemove in otherFilesToRemove)
                {
                    if (File.Exists(otherFileToRemove))
                    {
                        File.Delete(otherFileToRemove);
                    }
                } 
            }

            // Each removal of the main file is logged silently.
            File.Delete(fullPath);
            MessageLog.LogEvent(ResHelper.GetString("install.deletingfile", fullPath), EventTypeEnum.Silent);
        }

        /// <summary>
        /// Updates file
        /// </summary>
        /// <param name="files">Dictionary of file with a replace items</param>
        /// <param name="basePath">Base path of the files</param>
        private void UpdateFiles(IEnumerable<UpdateInfo<string, List<ReplaceItem<string, string>>>> files, string basePath)
        {
            MessageLog.LogEvent(ResHelper.GetString("steplog.updating"), EventTypeEnum.Data);

            foreach (var item in files)
            {
                // The name is appended to basePath as a string after leading backslashes are
                // stripped, so the separator between them must come from basePath.
                var fullPath = basePath + (item.Filename.TrimStart('\\'));

                // Update content of a file
                if (File.Exists(fullPath))
                {
                    try
                    {
                        var fileContent = File.ReadAllText(fullPath);

                        foreach (var replaceItem in item.ReplaceItems)
                        {
                            // Replacements are ordinal, case-sensitive and applied in order, so a
                            // later item sees the results of earlier ones; the file is rewritten
                            // even if nothing changed. A missing file is skipped without a log
                            // entry.
                            fileContent = fileContent.Replace(replaceItem.ReplaceFrom, replaceItem.ReplaceTo);
                        }

                        File.WriteAllText(fullPath, fileContent);

                        MessageLog.LogEvent(fullPath, EventTypeEnum.Silent);
                    }
                    catch (Exception ex)
                    {
                        MessageLog.LogError(string.Format(ResHelper.GetString("install.failedtoupdatefile"), fullPath), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Copies all files from SourceFolders to SetupPath.
        /// First installation can create only Bin and Config folder.
        /// </summary>
        private void CopyListOfSetupFiles(string baseSourcePath, string[] sourceFolders, string setupPath, BackgroundWorker worker, DoWorkEventArgs e, 
            bool includeSubFolders = true, bool addNewFiles = false)
        {
            // Two modes. With addNewFiles every file of each source folder is copied into
            // setupPath; without it only files already present under setupPath are refreshed, from
            // the first source folder that holds the same relative path.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            
            // New files are added
            if (addNewFiles)
            {
                foreach (var item in sourceFolders)
                {
                    var sourcePath = Path.Combine(baseSourcePath, item);
                    if (Directory.Exists(sourcePath))
                    {
                        var sourcePathFiles = Directory.GetFiles(sourcePath, "*", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                        foreach (var file in sourcePathFiles)
                        {
                            var fileName = Path.GetFileName(file);
                            // Rebuilds the relative folder: for source P and file P\sub\a.dll,
                            // removing P gives \sub\a.dll, removing the name gives \sub\, and
                            // trimming gives sub\.
                            var directory = file.Remove(0, sourcePath.Length);
                            directory = directory.Remove(directory.Length - fileName.Length);
                            directory = directory.TrimStart(Path.DirectorySeparatorChar);

                            try
                            {
                                var targetFolder = Path.Combine(setupPath, directory);
                                if (!Directory.Exists(targetFolder))
                                {
                                    Directory.CreateDirectory(targetFolder);
                                }
                                // Existing targets are overwritten; each failing file is logged
                                // and the rest continue.
                                File.Copy(file, Path.Combine(targetFolder, fileName), true);
                            }
                            catch (Exception ex)
                            {
                                MessageLog.LogError(ex.Message, ex);
                            }
                        }
                    }
                }

                return;
            }

            // In refresh mode the target folder must already exist; otherwise an error is logged
            // and nothing is copied.
            if (!Directory.Exists(setupPath))
            {
                var error = String.Format(ResHelper.GetString("install_pathdoesnotexist"), setupPath);
                MessageLog.LogError(error, null);
                return;
            }

            string prevFolder = null;

            // Find all files in setup path
            var files = Directory.GetFiles(setupPath, "*", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            if (files.Length > 0)
            {
                // Replace all files with the files from selected CMS version, if same file exists

                foreach (var file in files)
                {
                    var replaceFile = String.Empty;

                    foreach (var sourceFolder in sourceFolders)
                    {
                        // Earlier source folders win: the loop stops at the first one containing
                        // the relative path.
                        replaceFile = Path.Combine(baseSourcePath, sourceFolder, file.Substring(setupPath.Length).TrimStart(Path.DirectorySeparatorChar));

                        if (File.Exists(replaceFile))
                        {
                            break;
                        }
                    }

                    // The existence test is repeated because replaceFile holds the last candidate
                    // even when none matched.
                    if (!String.IsNullOrEmpty(replaceFile) && File.Exists(replaceFile))
                    {
                        try
                        {
                            var folder = Path.GetDirectoryName(file);

                            // Write to log only first file in every folder
                            if (folder != prevFolder)
                            {
                                prevFolder = folder;

                                // Logs the folder relative to the SetupPath property, not the
                                // setupPath argument, once each time the folder changes.
                                MessageLog.LogEvent((prevFolder).Remove(0, SetupPath.Length), EventTypeEnum.Data);
                            }

                            File.Copy(replaceFile, file, true);
                            MessageLog.LogEvent(file, EventTypeEnum.Silent);
                        }
                        catch (Exception ex)
                        {
                            MessageLog.LogError(ex.Message, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies all files from setup path.
        /// First installation can create only Bin and Config folder.
        /// </summary>
        private void CopySetupFiles(string sourcePath, string setupPath, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Nothing is copied when the setup path does not exist.
            if (Directory.Exists(setupPath))
            {
                // Refreshes existing files in Bin and its subfolders from DLLs\net45.
                CopyListOfSetupFiles(sourcePath, new[] { @"DLLs\net45" }, Path.Combine(setupPath, "Bin"), worker, e, true, false);

                // The package's Setup folder is copied over the installation; an error is logged
                // and the rest continues.
                var copyException = HotfixFilesHelper.CopyFolders(Path.Combine(sourcePath, "Setup"), setupPath);
                if (copyException != null)
                {
                    MessageLog.LogError(copyException.Message, copyException);
                }
                
                // Copy boot files into all modules
                foreach (var dir in Directory.GetDirectories(Path.Combine(setupPath, @"Webinstaller\Modules")).Where(m => !"dlls".Equals(Path.GetFileName(m), StringComparison.InvariantCultureIgnoreCase)))
                {
                    // Every module folder except DLLs gets its existing files refreshed from the
                    // package's CMS folder.
                    CopyListOfSetupFiles(sourcePath, new[] { CMS_FOLDER }, dir, worker, e, true, false);
                }

                // Copy DLL files
                foreach (var dir in Directory.GetDirectories(Path.Combine(setupPath, @"Webinstaller\Modules\DLLs")))
                {
                    foreach (string dllVersion in Enum.GetNames(typeof(VersionEnum)))
                    {
                        // For each VersionEnum name, existing top-level files in the module's
                        // version Lib folder are refreshed from DLLs\version first, then from its
                        // ThirdParty and Lib subfolders.
                        CopyListOfSetupFiles(sourcePath, new[] { @"DLLs\" + dllVersion, @"DLLs\" + dllVersion + @"\ThirdParty", @"DLLs\" + dllVersion + @"\Lib" }, Path.Combine(dir, dllVersion, "Lib"), worker, e, false, false);
                    }
                }

                // Copy resource files
                var resourcesRoot = Path.Combine(setupPath, @"Webinstaller\Resources");
                // Each resources folder is refreshed from the package's CMSResources.
                foreach (var dir in Directory.GetDirectories(resourcesRoot))
                {
                    CopyListOfSetupFiles(sourcePath, new[] { @"CMS\CMS\CMSResources" }, dir, worker, e, true, false);
                }

                CopyListOfSetupFiles(sourcePath, new[] { @"CMS\CMS\CMSResources" }, Path.Combine(setupPath, @"Webinstaller\Web\CMS\CMSResources"), worker, e, true, false);
                // The Install folder is one of the targets here that also receives new files.
                CopyListOfSetupFiles(sourcePath, new[] { @"CMS\CMS\App_Data\Install" }, Path.Combine(setupPath, @"Webinstaller\Web\CMS\App_Data\Install"), worker, e, true, true);

                // Update templates
                foreach (var dir in Directory.GetDirectories(Path.Combine(setupPath, @"Webinstaller\Templates")))
                {
                    // Each template folder is refreshed from the package template folder of the
                    // same name.
                    CopyListOfSetupFiles(sourcePath, new[] { Path.Combine(@"CMS\CMS\App_Data\Templates", Path.GetFileName(dir)) }, dir, worker, e);
                }

                // Update the CMS binaries in containers
                foreach (string dlls in Enum.GetNames(typeof(VersionEnum)))
                {
                    // For each version, the container's CMS\bin, Lib and Lib\Azure folders receive
                    // every top-level file from their source folders, new ones included.
                    var binariesHost = Path.Combine(setupPath, @"Webinstaller\Versions\Bin", dlls);
                    var azureBinaries = Path.Combine("DLLs", dlls, "Azure");
                    var thirdPartyBinaries = Path.Combine("DLLs", dlls, "ThirdParty");

                    // Copy the binaries into the main bin folder
                    CopyListOfSetupFiles(sourcePath, new[] { @"DLLs\" + dlls + @"\App", thirdPartyBinaries, azureBinaries }, Path.Combine(binariesHost, @"CMS\bin"), worker, e, false, true);
                    // Copy the binaries into the main lib folder
                    CopyListOfSetupFiles(sourcePath, new[] { @"DLLs\" + dlls, thirdPartyBinaries }, Path.Combine(binariesHost, "Lib"), worker, e, false, true);
                    // Copy the Azure binaries into the Azure subfolder
                    CopyListOfSetupFiles(sourcePath, new[] { azureBinaries }, Path.Combine(binariesHost, @"Lib\Azure"), worker, e, false, true);

                    // Copy the binaries from the 'Lib' folder into API container's 'Lib' folder
                    var sourceLibFolder = Path.Combine(sourcePath, "DLLs", dlls, "Lib");
                    var apiLibFolder = Path.Combine(setupPath, @"Webinstaller\Web\Lib");
                    // These three libraries are copied into the API container's Lib folder once
                    // per version, each version overwriting the previous copy; a missing source
                    // file makes File.Copy throw, which is not caught here.
                    var awsDlls = new[]
                    {
                        "AWSSDK.Core.dll",
                        "AWSSDK.S3.dll",
                        "Microsoft.SqlServer.TransactSql.ScriptDom.dll"
                    };

                    foreach (var dll in awsDlls)
                    {
                        File.Copy(Path.Combine(sourceLibFolder, dll), Path.Combine(apiLibFolder, dll), true);
                    }
                }

                // Last, existing files of the installer's web folder are refreshed from the
                // package's CMS folder.
                CopyListOfSetupFiles(sourcePath, new[] { CMS_FOLDER }, Path.Combine(setupPath, @"Webinstaller\Web"), worker, e, true, false);
            }
        }
    }
}
