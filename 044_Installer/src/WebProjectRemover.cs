using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using InstallationHelper;

using IWshRuntimeLibrary;

using Microsoft.Web.Administration;

using WinAppFoundation;

namespace Installer
{
    public class WebProjectRemover : IDisposable
    {
        private IISManager mIISManager;
        private ProcessHelper mProcessHelper;

        private static readonly object runStartupLocker = new object();

        private List<WebProjectItem> mRemovedProjects;
        private List<WebProjectItem> mFailedProjects;

        private DiagnosticsInstaller mDiagnosticsInstaller;

        private bool disposed;

        private IISManager IISManager
        {
            get
            {
                return mIISManager ?? (mIISManager = new IISManager(MessageLog));
            }
        }


        private ProcessHelper ProcessHelper
        {
            get
            {
                return mProcessHelper ?? (mProcessHelper = new ProcessHelper(MessageLog));
            }
        }


        private DiagnosticsInstaller DiagnosticsInstaller
        {
            get
            {
                return mDiagnosticsInstaller ?? (mDiagnosticsInstaller = new DiagnosticsInstaller(MessageLog));
            }
        }


        /// <summary>
        /// Gets or sets a list of <see cref="WebProjectItem"/> to remove.
        /// </summary>
        private List<WebProjectItem> ProjectsToRemove
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the value that indicates whether the cancellation is pending.
        /// </summary>
        private bool CancellationPending
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the message log.
        /// </summary>
        private IMessageLog MessageLog
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets a value that indicates if remover is still running.
        /// </summary>
        public bool IsRunning
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the number of processed items.
        /// </summary>
        public int ProcessedItems
        {
            get;
            set;
        }


        /// <summary>
        /// Gets a list of projects removed successfully.
        /// </summary>
        public List<WebProjectItem> RemovedProjects
        {
            get
            {
                return mRemovedProjects ?? (mRemovedProjects = new List<WebProjectItem>());
            }
        }


        /// <summary>
        /// Gets a list of projects that failed to be removed.
        /// </summary>
        public List<WebProjectItem> FailedProjects
        {
            get
            {
                return mFailedProjects ?? (mFailedProjects = new List<WebProjectItem>());
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="WebProjectRemover"/> class.
        /// </summary>
        /// <param name="log">Message log.</param>
        /// <exception cref="ArgumentNullException"><paramref name="log"/> is null.</exception>
        public WebProjectRemover(IMessageLog log)
        {
            if (log == null)
            {
                throw new ArgumentNullException("log");
            }

            MessageLog = log;
        }


        /// <summary>
        /// Prepares this instance for releasing of resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // The getter is used here, so an IIS manager is created just to be disposed if
                // none existed yet.
                IISManager.Dispose();
                ProjectsToRemove = null;
                mProcessHelper = null;
                mRemovedProjects = null;
                mFailedProjects = null;
                mDiagnosticsInstaller = null;
            }

            disposed = true;
        }


        /// <summary>
        /// Runs process of uninstallation synchronously.
        /// </summary>
        /// <param name="projectsToRemove">List of <see cref="WebProjectItem"/> to remove.</param>
        public void RunSync(List<WebProjectItem> projectsToRemove)
        {
            // A null or empty list does nothing. The results of an earlier run are kept and no
            // events are raised.
            if ((projectsToRemove != null) && (projectsToRemove.Count > 0))
            {
                ProjectsToRemove = projectsToRemove;
                ClearProperties();
                Run();
            }
        }


        public event OnWebProjectItemProcessedEvent OnWebProjectItemProcessed;
        public delegate void OnWebProjectItemProcessedEvent(object sender, ProgressChangedEventArgs args);

        /// <summary>
        /// Cancels the current uninstall operation.
        /// </summary>
        public void Cancel()
        {
            CancellationPending = true;
        }


        /// <summary>
        /// Stops the application pool.
        /// </summary>
        /// <param name="name">Application pool name</param>
        private bool StopPool(string name)
        {
            LogEvent(ResHelper.GetString("uninstall.stoppingapppool", name));
            LogEvent(string.Format("WebProjectRemover.StopPool:Trying to stop app pool '{0}'.", name), EventTypeEnum.Details);

            try
            {
                IISManager.StopPool(name);
            }
            catch (Exception ex)
            {
                // Failed to stop app pool
                LogError(string.Format("WebProjectRemover.StopPool:Failed to stop app pool '{0}'.", name), ex, EventTypeEnum.Details);

                LogError(ResHelper.GetString("uninstall.failedtostopapppool"), ex);
                return false;
            }

            LogEvent(ResHelper.GetString("uninstall.apppoolstopped", name));
            LogEvent(string.Format("WebProjectRemover.StopPool:App pool '{0}' has been stopped.", name), EventTypeEnum.Details);

            return true;
        }


        /// <summary>
        /// Deletes the app pool.
        /// </summary>
        /// <param name="name">Application pool name</param>
        private bool DeletePool(string name)
        {
            try
            {
                IISManager.DeletePool(name);
            }
            catch (Exception ex)
            {
                // Failed to remove app pool
                LogError(string.Format("WebProjectRemover:Failed to remove app pool '{0}'.", name), ex, EventTypeEnum.Details);

                LogError(ResHelper.GetString("uninstall.failedtoremoveapppool"), ex);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Logs event.
        /// </summary>
        protected void LogEvent(string message, EventTypeEnum eventType = EventTypeEnum.Information)
        {
            MessageLog.LogEvent(message, eventType);
        }


        /// <summary>
        /// Log error.
        /// </summary>
        protected void LogError(string message, Exception ex = null, EventTypeEnum eventType = EventTypeEnum.Error)
        {
            MessageLog.LogError(message, ex, eventType);
        }


        /// <summary>
        /// Uninstalls projects.
        /// </summary>
        protected void Run()
        {
            LogEvent("WebProjectRemover:Entering Run() method", EventTypeEnum.Details);
            // The lock only guards the check and the setting of IsRunning, so a second concurrent
            // call returns at once and does not run the removal twice.
            lock (runStartupLocker)
            {
                if (IsRunning)
                {
                    LogEvent("WebProjectRemover:Leaving Run() method - thread is already running", EventTypeEnum.Details);
                    return;
                }
                IsRunning = true;
            }

            // This duplicates ClearProperties when called from RunSync, and it keeps the list
            // empty if Run is entered some other way.
            RemovedProjects.Clear();
            var uninstallError = false;

            // Uninstall all instances
            foreach (WebProjectItem webProject in ProjectsToRemove)
            {
                try
                {
                    // A null entry is not counted in ProcessedItems, but progress is still
                    // reported so the caller receives one event per list entry.
                    if (webProject == null)
                    {
                        // Progress is ProcessedItems as a percentage of the list size, using
                        // integer division. With 3 projects, the second gives 100 * 2 / 3 = 66.
                        OnWebProjectItemProcessed?.Invoke(this, new ProgressChangedEventArgs(Convert.ToInt32(100 * ProcessedItems / ProjectsToRemove.Count), null));
                        continue;
                    }

                    LogEvent(ResHelper.GetString("uninstall.uninstallinginstance", webProject.Name), EventTypeEnum.Question);

                    // Clear error state
                    uninstallError = false;

                    // Increase processed count
                    ProcessedItems++;

                    // With dependencies, some items might have been already removed (database)
                    if (webProject.RemoveInfo.SkipItem)
                    {
                        LogEvent(ResHelper.GetString("uninstall.skipping", webProject.Name, webProject.Path));
                        OnWebProjectItemProcessed?.Invoke(this, new ProgressChangedEventArgs(Convert.ToInt32(100 * ProcessedItems / ProjectsToRemove.Count), null));
                        continue;
                    }

                    var project = new WebProjectInfo(webProject.Path);
                    IISExpressSiteProvider siteProvider = null;
                    try
                    {
                        siteProvider = IISExpressSiteProvider.LoadFromConfigByPath(project.WebProjectPath);
                    }
                    catch (Exception ex)
                    {
                        LogError(ResHelper.GetString("uninstall.failedtoverifyiisexpress", webProject.Path), ex, EventTypeEnum.Error);
                        siteProvider = null;
                    }

                    WebSite site = null;
                    List<Application> applications = null;
                    var siteFound = false;
                    string appPoolName = null;
                    var appPoolShared = false;

                    // A site found in the IIS Express config is handled only through that config.
                    // Searching IIS, stopping pools and committing changes happen only for full
                    // IIS.
                    var isIisExpress = siteProvider != null;

                    // Try to find app in IIS for given path (or path of parent directory when project web was removed)
                    if (!isIisExpress)
                    {
                        siteFound = SearchApplications(project.WebProjectPath, webProject.Path, out site, out applications);

                        if (CancellationPending)
                        {
                            // Tell user that process is finishing...
                            IsRunning = false;
                            return;
                        }

                        if (siteFound)
                        {
                            // All matched applications come from one site. The pool of the first
                            // one is taken as the pool of the whole project.
                            appPoolName = applications.First().ApplicationPoolName;
                        }
                        else if (webProject.RemoveInfo.RemoveAppPool)
                        {
                            LogError(ResHelper.GetString("uninstall.unabletofindapp", project.WebProjectPath));
                            // The error flag is set, but the database and file steps still run for
                            // this project.
                            uninstallError = true; // Set error flag but continue with the rest
                        }


                        // The pool counts as shared only when IIS has more applications on it, in
                        // any site, than were matched for this project; then it is neither stopped
                        // nor deleted. If no application was matched, no pool is stopped.
                        appPoolShared = (appPoolName != null) && IISManager.Sites.Cast<WebSite>().Sum(s => s.Applications.Count(a => String.Equals(a.ApplicationPoolName, appPoolName, StringComparison.InvariantCultureIgnoreCase))) > applications.Count;

                        if (!appPoolShared && (appPoolName != null))
                        {
                            uninstallError |= !StopPool(appPoolName);
                        }
                    }


                    // Database
                    if (webProject.RemoveInfo.RemoveDB)
                    {
                        uninstallError |= !DeleteDB(webProject.RemoveInfo.ConnectionString, webProject.RemoveInfo.DBName);

                        // Remove object versioning database
                        uninstallError |= !DeleteDB(webProject.RemoveInfo.OMConnectionString, webProject.RemoveInfo.OMDBName);
                    }

                    if (CancellationPending)
                    {
                        // Tell user that process is finishing...
                        IsRunning = false;

                        return;
                    }


                    // Start menu/files
                    if (webProject.RemoveInfo.RemoveFiles)
                    {
                        // Remove services first as release the file up so they can be removed
                        uninstallError |= !UninstallAndKillServices(project.WebProjectPath);

                        // Initiate settings
                        CMS.Base.SystemContext.WebApplicationPhysicalPath = project.WebProjectPath;
                        // SystemContext is pointed at this project so that the event log sources
                        // are read from this instance's web.config.
                        CMS.Base.SystemContext.UseWebApplicationConfiguration = true;

                        var webConfigPath = CMSFilesHelper.GetPathToWebConfig(project.WebProjectPath);

                        // Remove eventlog sources for project
                        DiagnosticsInstaller.HandleEventLogSources(install: false, webConfigFilePath: webConfigPath);

                        // A path that is already gone counts as success, so a partly removed
                        // instance can still be reported as removed.
                        uninstallError |= !DeletePhysicalPath(webProject.Path);

                        // Clean Start Menu links
                        RemoveStartMenuLinks(webProject);
                    }

                    if (CancellationPending)
                    {
                        // Tell user that process is finishing...
                        IsRunning = false;

                        return;
                    }

                    // Optional IIS Site removal
                    if (!isIisExpress)
                    {
                        if (siteFound)
                        {
                            if (webProject.RemoveInfo.RemoveRecord || webProject.RemoveInfo.RemoveAppPool)
                            {
                                try
                                {
                                    foreach (var application in applications)
                                    {
                                        // Applications are removed only in the in-memory
                                        // configuration. Nothing is saved until CommitChanges
                                        // further below, so a cancel between these steps leaves
                                        // IIS as it was.
                                        site.Applications.Remove(application);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Failed to remove IIS
                                    LogError("WebProjectRemover:Failed to remove app from IIS'.", ex, EventTypeEnum.Details);

                                    LogError(ResHelper.GetString("uninstall.failedtoremoveapp"), ex);
                                    uninstallError = true;
                                }
                            }
                        }

                        if (CancellationPending)
                        {
                            // Tell user that process is finishing...
                            IsRunning = false;

                            return;
                        }

                        // Remove app pool if wanted
                        if (siteFound && webProject.RemoveInfo.RemoveAppPool)
                        {
                            if (appPoolShared)
                            {
                                LogEvent(ResHelper.GetString("uninstall.keepingapppool", appPoolName));
                            }
                            else
                            {
                                uninstallError |= !DeletePool(appPoolName);
                            }
                        }
                        if (CancellationPending)
                        {
                            // Tell user that process is finishing...
                            IsRunning = false;

                            return;
                        }

                        // Commit IIS changes
                        if (siteFound && (webProject.RemoveInfo.RemoveRecord || webProject.RemoveInfo.RemoveAppPool))
                        {
                            IISManager.CommitChanges();
                        }
                    }

                    // If IIS Express, remove from config (adding through API is not possible)
                    else if (webProject.RemoveInfo.RemoveAppPool)
                    {
                        // The IIS Express site record is removed only when pool removal is
                        // requested.
                        siteProvider.RemoveFromConfig();
                    }

                    // If error, add to failed list
                    if (uninstallError)
                    {
                        FailedProjects.Add(webProject);
                    }
                    // No error occurred
                    else if (webProject.RemoveInfo.RemoveRecord)
                    {
                        RemovedProjects.Add(webProject);
                    }

                    LogEvent(ResHelper.GetString("uninstall.instanceuninstalled", webProject.Name));
                    LogEvent(string.Empty);

                    OnWebProjectItemProcessed?.Invoke(this, new ProgressChangedEventArgs(Convert.ToInt32(100 * ProcessedItems / ProjectsToRemove.Count), null));
                }
                catch (Exception ex)
                {
                    // An unexpected error fails only this project. The loop goes on with the next
                    // one, and no progress event is sent for this one.
                    FailedProjects.Add(webProject);
                    LogError(ResHelper.GetString("uninstall.erroroccurred"), ex);
                    LogError("WebProjectRemover:Unhandled exception occurred.", ex, EventTypeEnum.Details);
                }
            }

            IsRunning = false;
            LogEvent("WebProjectRemover:Leaving Run() method (StopFlag=" + CancellationPending + ")", EventTypeEnum.Details);
        }


        /// <summary>
        /// Deletes the DB instance.
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <param name="dbName">Database name</param>
        protected bool DeleteDB(string connectionString, string dbName)
        {
            bool res = true;

            // An empty name or connection string means there is no database to remove, and this
            // counts as success.
            if (!String.IsNullOrEmpty(dbName) && !String.IsNullOrEmpty(connectionString))
            {
                try
                {
                    LogEvent(ResHelper.GetString("uninstall.removingdb", dbName));
                    LogEvent(string.Format("WebProjectRemover.DeleteDB:Connecting to server '{0}' to remove database '{1}'.", new SqlConnectionStringBuilder(connectionString).DataSource, dbName), EventTypeEnum.Details);

                    var escapedDbName = dbName.Replace("]", "]]");

                    using (var cn = new SqlConnection(connectionString))
                    {
                        try
                        {
                            cn.Open();

                            try
                            {
                                // The connection switches to master so that it is not using the
                                // database it is about to drop.
                                var cmdUseMaster = new SqlCommand("USE master", cn);
                                cmdUseMaster.ExecuteNonQuery();

                                var getUserAccess = new SqlCommand("SELECT DATABASEPROPERTYEX(name, 'UserAccess') as UserAccess FROM   master.dbo.sysdatabases WHERE name = @name", cn);
                                getUserAccess.Parameters.Add(new SqlParameter("@name", dbName));
                                // The current access mode is read first so it can be restored if
                                // the drop fails. When no row is found, MULTI_USER is assumed.
                                var userAccess = (getUserAccess.ExecuteScalar() as string) ?? "MULTI_USER";

                                // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects
                                // other sessions so DROP DATABASE is not blocked by open
                                // connections. The name is bracketed with "]" doubled, because a
                                // database name cannot be passed as a parameter in these
                                // statements.
                                var cmdSetSingle = new SqlCommand("ALTER DATABASE [" + escapedDbName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE ", cn);
                                cmdSetSingle.ExecuteNonQuery();
                                try
                                {
                                    var cmdDrop = new SqlCommand("DROP DATABASE [" + escapedDbName + "] ", cn);
                                    cmdDrop.ExecuteNonQuery();
                                    LogEvent(ResHelper.GetString("uninstall.dbdeleted", dbName));
                                }
                                catch (Exception ex)
                                {
                                    // Try to restore the user access
                                    try
                                    {
                                        // This runs only when the drop failed, and it puts back
                                        // the access mode read before the database was switched to
                                        // single user, so the database is not left locked to one
                                        // session.
                                        var cmdSetAccess = new SqlCommand("ALTER DATABASE [" + escapedDbName + "] SET " + userAccess + " WITH ROLLBACK IMMEDIATE ", cn);
                                        cmdSetAccess.ExecuteNonQuery();
                                    }
                                    catch (Exception exAccess)
                                    {
                                        LogError(ResHelper.GetString("database.faileduseraccess", dbName), exAccess);
                                    }

                                    // Log the failed removal
                                    LogError(ResHelper.GetString("database.failedtoremovedb", dbName), ex);
                                    res = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors after the connection is open are logged and this
                                // instance is reported as failed.
                                LogError(ResHelper.GetString("database.faileduseraccess", dbName), ex);
                                res = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Check if the database exist at all
                            try
                            {
                                // If database connection cannot be resolved, it does not exist
                                if (SqlServerHelper.DatabaseExists(new SqlConnectionStringBuilder(connectionString) { InitialCatalog = "master" }.ConnectionString, dbName))
                                {
                                    LogError(ResHelper.GetString("database.failedtoconnecttodb", dbName), ex);
                                    res = false;
                                }
                            }
                            catch (SqlException)
                            {
                                LogError(ResHelper.GetString("database.failedtoconnecttodb", dbName), ex);
                                res = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogError(ResHelper.GetString("uninstall.failedtoremovedb", dbName), ex);
                    res = false;
                }
            }

            return res;
        }

        /// <summary>
        /// Deletes given path on the physical disc.
        /// </summary>
        /// <param name="path">Path to delete</param>
        protected void DeletePath(string path)
        {
            LogEvent(ResHelper.GetString("uninstall.deletingphysicalpath", path));

            if (Directory.Exists(path))
            {
                // Delete the files
                FileSystemHelper.DeleteFiles(Directory.GetFiles(path, "*", SearchOption.AllDirectories).ToList(), (sender, e) =>
                {
                    LogError(ResHelper.GetString("uninstall.fileremovalfailed", e.GetException().Data["erroneousFile"]), e.GetException());

                    // Cancel operation
                    throw e.GetException();
                });

                // Delete the dirs
                try
                {
                    Directory.Delete(path, true);

                    LogEvent(ResHelper.GetString("uninstall.deletingphysicalpathfinished", path));
                }
                catch (IOException)
                {
                    // Cannot delete the directory because some process is probably locking it
                    LogEvent(ResHelper.GetString("uninstall.directoryremovalwarning", path));
                }
            }
        }


        /// <summary>
        /// Deletes the physical path.
        /// </summary>
        /// <param name="physicalPath">Physical path</param>
        protected bool DeletePhysicalPath(string physicalPath)
        {
            var res = false;
            if (Directory.Exists(physicalPath))
            {
                try
                {
                    DeletePath(physicalPath);
                    res = true;
                }
                catch (Exception ex)
                {
                    LogError(ResHelper.GetString("uninstall.failedtoremovephysicalpath", physicalPath), ex);
                    res = false;
                }
            }
            else
            {
                LogError(ResHelper.GetString("uninstall.physicalpathdoesnotexist", physicalPath));
                res = true;
            }

            return res;
        }


        /// <summary>
        /// Uninstalls and kills all services in the given web application path.
        /// </summary>
        /// <param name="webAppPath">Web application path</param>
        protected bool UninstallAndKillServices(String webAppPath)
        {
            bool res = true;
            try
            {
                // Load services
                var services = ServicesHelper.LoadCMSServices(webAppPath);


                // Get only those services that are installed as Windows services
                var winServices = services
                    .Where(s => CMS.WinServiceEngine.ServiceManager.GetService(s.Value) != null)
                    .Select(s => s.Value).ToList();

                var serviceProcesses = ProcessHelper.GetProcesses(webAppPath, services);

                // Kill confirmed processes
                if (serviceProcesses != null)
                {
                    res = ProcessHelper.KillProcesses(serviceProcesses, false);
                }

                if (winServices.Any())
                {
                    LogEvent(ResHelper.GetString("uninstall.uninstallingservices"));

                    foreach (var service in winServices)
                    {
                        try
                        {
                            res &= ProcessHelper.UninstallService(service);
                        }
                        catch (Exception ex)
                        {
                            LogError(ResHelper.GetString("uninstall.failedtouninstallservice", service, ex.Message), ex);
                            res = false;
                        }
                    }
                }
            }
            // If any exception occurred, send it into the result
            catch (Exception ex)
            {
                LogError(ResHelper.GetString("uninstall.failedtostopwindowsservices"), ex);
                res = false;
            }

            return res;
        }


        /// <summary>
        /// Searches the IIS for the given application based on the application's physical path.
        /// </summary>
        /// <param name="projectPath">Application path</param>
        /// <param name="instancePath">Instance path</param>
        /// <param name="site">Site in which the application resides</param>
        private bool SearchApplications(string projectPath, string instancePath, out WebSite site, out List<Application> applications)
        {
            LogEvent(string.Format("WebProjectRemover.SearchApplication:Locating application by its physical path '{0}'", projectPath), EventTypeEnum.Details);

            site = null;
            applications = new List<Application>();
            try
            {
                foreach (WebSite s in IISManager.Sites)
                {
                    foreach (Application app in s.Applications)
                    {
                        foreach (VirtualDirectory virdir in app.VirtualDirectories)
                        {
                            var dir = new DirectoryInfo(virdir.PhysicalPath);

                            // An application matches when its directory equals the project path,
                            // ignoring a trailing backslash, or when its parent directory equals
                            // the instance path. The parent check catches a project whose web
                            // folder was already removed.
                            if (String.Equals(virdir.PhysicalPath.TrimEnd('\\'), projectPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase)
                                || String.Equals(dir.Parent?.FullName, instancePath, StringComparison.InvariantCultureIgnoreCase))
                            {
                                LogEvent(string.Format("WebProjectRemover.SearchApplication:Application found for '{0}'", virdir.PhysicalPath), EventTypeEnum.Details);

                                site = s;
                                applications.Add(app);
                            }
                        }
                    }

                    // Check if app was found in a site
                    if (applications.Count > 0)
                    {
                        break;
                    }
                }
            }
            // If any exception occurred, send it into the result
            catch (Exception ex)
            {
                LogError("WebProjectRemover.SearchApplication:Failed. ", ex, EventTypeEnum.Details);
            }

            // No site found => application does not exist in IIS
            if (site == null)
            {
                LogEvent(string.Format("WebProjectRemover.SearchApplication:No application found for '{0}'", projectPath), EventTypeEnum.Details);

                return false;
            }
            return true;
        }


        /// <summary>
        /// Removes the links for starting the instance from Start Menu and Startup.
        /// </summary>
        private static void RemoveStartMenuLinks(WebProjectItem project)
        {
            // Remove start menu record
            var startMenu = OperatingSystemHelper.GetStartMenuGroup(InstallationConfiguration.ProductStartMenuName);
            if (!String.IsNullOrEmpty(startMenu))
            {
                var sitesMenu = Path.Combine(startMenu, "Sites");

                RemoveStartMenuLinks(project, sitesMenu);
            }

            // Remove startup record
            var startUpPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            if (!String.IsNullOrEmpty(startUpPath))
            {
                RemoveStartMenuLinks(project, startUpPath);
            }
        }


        /// <summary>
        /// Removes the Start Menu shortcuts for the given web project in the given path.
        /// </summary>
        private static void RemoveStartMenuLinks(WebProjectItem project, string path)
        {
            var startMenu = new DirectoryInfo(path);
            if (startMenu.Exists)
            {
                // Loads the existing shortcut for start menu location
                var shell = (WshShell)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));

                // Shortcuts are matched by name prefix, so other instances whose names start with
                // this name are also checked.
                foreach (var linkFile in startMenu.GetFiles(project.Name + "*.lnk"))
                {
                    try
                    {
                        string target = ((IWshShortcut)shell.CreateShortcut(linkFile.FullName)).TargetPath;

                        // Check if link for start menu is still valid
                        if (!string.IsNullOrEmpty(target) && !File.Exists(target))
                        {
                            linkFile.Delete();
                        }
                    }
                    catch { }
                }
            }
        }


        /// <summary>
        /// Clears processing arguments.
        /// </summary>
        private void ClearProperties()
        {
            // Make empty in case no projects are selected to delete
            ProcessedItems = 0;
            RemovedProjects.Clear();
            FailedProjects.Clear();
            CancellationPending = false;
        }
    }
}
