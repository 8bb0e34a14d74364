using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using CMS.Base;
using CMS.Helpers;
using CMS.WinServiceEngine;

using SystemHelper = CMS.Helpers.SystemHelper;

using InstallationHelper;

using Microsoft.Web.Administration;

using WinAppFoundation;

using WPFFramework;

namespace Installer
{
    /// <summary>
    /// Installs and uninstalls instances by the installation profile: program files (through the handler of OnInstallToProgramFiles), web project files, connection string, IIS application, event log sources, Windows services and the list of instances.
    /// </summary>
    public class InstallationManager
    {
        #region "Variables"

        private BackgroundWorker mWorker;

        private WebProjectRemover mRemover;

        #endregion


        #region "Properties"

        /// <summary>
        /// Installation profile.
        /// </summary>
        public InstallationProfile Profile { get; set; }


        /// <summary>
        /// Log of the actions.
        /// </summary>
        public IMessageLog MessageLog { get; set; } = new BaseMessageLog(null);


        /// <summary>
        /// Progress viewer that shows the progress and receives the result; none in a silent run.
        /// </summary>
        public ProgressViewerViewModel Progress { get; set; }


        /// <summary>
        /// True while an action runs.
        /// </summary>
        public bool IsBusy => mWorker?.IsBusy == true;


        /// <summary>
        /// True if the installation installs the program files (a handler installs them and they are not up to date).
        /// </summary>
        public bool InstallProgramFiles => (OnInstallToProgramFiles != null) && !ProgramFilesUpToDate && !Profile.SetupInfo.ModifyInstallation;


        /// <summary>
        /// True if the program files of this version are installed.
        /// </summary>
        public bool ProgramFilesUpToDate { get; set; }


        /// <summary>
        /// True if a bundle of another version is installed.
        /// </summary>
        public bool IsBundleOfDifferentVersionAlreadyInstalled { get; set; }


        /// <summary>
        /// File name of the installer.
        /// </summary>
        public string InstallerName { get; set; }

        #endregion


        #region "Events"

        /// <summary>
        /// Occurs when an action ends; the result is an ErrorStatus.
        /// </summary>
        public event RunWorkerCompletedEventHandler ActionComplete;


        /// <summary>
        /// Asks to install the program files.
        /// </summary>
        public event EventHandler<ProgramFilesInstallationEventArgs> OnInstallToProgramFiles;


        /// <summary>
        /// Asks to uninstall the program files.
        /// </summary>
        public event EventHandler<ProgramFilesInstallationEventArgs> OnUninstallProgramFiles;

        #endregion


        #region "Public methods"

        public InstallationManager(InstallationProfile profile)
        {
            Profile = profile;
        }


        /// <summary>
        /// Shows the progress of the program files installation (the first half of the progress).
        /// </summary>
        /// <param name="percentage">Progress of the program files in percent</param>
        public void OnProgramFilesProgress(int percentage)
        {
            Progress?.SetProgress(percentage / 2);
        }


        /// <summary>
        /// True if the installation downloads packages (a web project is installed).
        /// </summary>
        public bool IsInternetConnectionNeeded()
        {
            return !Profile.SetupInfo.InstallOnlyProgramFiles && (Profile.SetupInfo.DevelopmentModel != DevelopmentModelEnum.Database);
        }


        /// <summary>
        /// Installs by the profile and waits for the end.
        /// </summary>
        public void PerformActionsSync()
        {
            var urlBuilder = new InstallationUrlBuilder(Profile.IISInfo.InstallToExistingAdministration);
            ErrorStatus status = RunInstallation(null, urlBuilder);
            Complete(new RunWorkerCompletedEventArgs(status, null, false), urlBuilder);
        }


        /// <summary>
        /// Installs by the profile in the background.
        /// </summary>
        public void PerformActionsAsync()
        {
            var urlBuilder = new InstallationUrlBuilder(Profile.IISInfo.InstallToExistingAdministration);
            RunAsync((worker, e) => e.Result = RunInstallation(worker, urlBuilder), urlBuilder);
        }


        /// <summary>
        /// Uninstalls the instances and, if asked, the program files in the background.
        /// </summary>
        /// <param name="instances">Instances to uninstall</param>
        /// <param name="removeProgramFiles">If true, the program files are uninstalled too</param>
        public void PerformUninstallAsync(IEnumerable<WebProjectItem> instances, bool removeProgramFiles)
        {
            RunAsync((worker, e) => e.Result = RunUninstallation(worker, instances.ToList(), removeProgramFiles), null);
        }


        /// <summary>
        /// Asks the running action to stop.
        /// </summary>
        public void Cancel()
        {
            mWorker?.CancelAsync();
            mRemover?.Cancel();
        }

        #endregion


        #region "Private methods"

        private void RunAsync(Action<BackgroundWorker, DoWorkEventArgs> work, object result)
        {
            mWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            mWorker.DoWork += (sender, e) =>
            {
                work((BackgroundWorker)sender, e);
                e.Cancel = ((BackgroundWorker)sender).CancellationPending;
            };
            mWorker.RunWorkerCompleted += (sender, e) => Complete(e, result);
            mWorker.RunWorkerAsync();
        }


        private void Complete(RunWorkerCompletedEventArgs e, object result)
        {
            bool success = (e.Error == null) && !e.Cancelled && ((ErrorStatus)e.Result != ErrorStatus.CriticalError);
            if (e.Error != null)
            {
                MessageLog.LogError(ResHelper.GetString("installer.unhandledexceptionoccurred"), e.Error);
            }

            ActionComplete?.Invoke(this, e);
            Progress?.Complete(success ? FinalStatusEnum.Success : FinalStatusEnum.Cancel, result);
        }


        private ErrorStatus RunInstallation(BackgroundWorker worker, InstallationUrlBuilder urlBuilder)
        {
            ErrorStatus status = ErrorStatus.Success;
            MessageLog.LogEvent(ResHelper.GetString("installer.preparing"), EventTypeEnum.ActionStart);

            // Program files
            if (InstallProgramFiles)
            {
                MessageLog.LogEvent(ResHelper.GetString("installer.installingprogramfiles"), EventTypeEnum.ActionStart);
                var args = new ProgramFilesInstallationEventArgs { InstallDirectory = Profile.SetupInfo.ProgramFilesPath };
                OnInstallToProgramFiles(worker, args);
                if (!args.Success)
                {
                    return Fail(ResHelper.GetString("installer.programfilesfailed"));
                }

                Profile.SetupInfo.ProgramFilesInstalled = true;
                MessageLog.LogEvent(ResHelper.GetString("installer.programfilesinstalled"));
            }

            if (Profile.SetupInfo.InstallOnlyProgramFiles || (worker?.CancellationPending == true))
            {
                return Finish(status, worker);
            }

            string webProjectPath = Profile.IISInfo.WebProjectDirectory;
            if (!Profile.SetupInfo.ModifyInstallation)
            {
                // Web project files
                string sourcePath = Path.Combine(Profile.SetupInfo.ProgramFilesPath, "CMS");
                if (!Directory.Exists(sourcePath))
                {
                    return Fail(ResHelper.GetString("installer.sourcedirnotexist", sourcePath));
                }

                if (Directory.Exists(webProjectPath) && (Profile.IISInfo.DeleteExisting == DeleteExistingEnum.Yes))
                {
                    MessageLog.LogEvent(ResHelper.GetString("install.removingfilesfromtargetdir"));
                    Directory.Delete(webProjectPath, true);
                }
                else if (Directory.Exists(webProjectPath) && Directory.EnumerateFileSystemEntries(webProjectPath).Any())
                {
                    return Fail(ResHelper.GetString("installer.sitealreadyexists"));
                }

                MessageLog.LogEvent(ResHelper.GetString("installer.copyingfiles", webProjectPath), EventTypeEnum.ActionStart);
                CopyDirectory(sourcePath, webProjectPath);
                MessageLog.LogEvent(ResHelper.GetString("installer.copyingfilesfinished"));
            }

            Progress?.SetProgress(70);
            if (worker?.CancellationPending == true)
            {
                return Finish(status, worker);
            }

            string webConfigPath = Profile.SetupInfo.TargetWebConfigPath;

            // Connection string
            if (Profile.SQLInfo.HasConnection && File.Exists(webConfigPath))
            {
                var sqlInfo = Profile.SQLInfo;
                MessageLog.LogEvent(ResHelper.GetString("installer.writingconnectionstringtowebconfig"));
                var config = new WebConfigManager(webConfigPath);
                string connectionString = SqlServerHelper.GetCMSConnectionString(sqlInfo.Server, sqlInfo.DatabaseName, sqlInfo.Authentication == SQLAuthenticationEnum.WindowsAuthentication, sqlInfo.UserName, sqlInfo.Password);
                if (!config.SetConnectionString("CMSConnectionString", connectionString))
                {
                    MessageLog.LogEvent(ResHelper.GetString("installer.writingconnectionstringtowebconfigfailed"), EventTypeEnum.Error);
                    status = ErrorStatus.Error;
                }

                config.SaveConfig(webConfigPath);
            }

            // A new instance gets an application GUID of its own, which the names of its services hold
            if (!Profile.SetupInfo.ModifyInstallation && File.Exists(webConfigPath))
            {
                var config = new WebConfigManager(webConfigPath);
                config.SetSettingsValue("CMSApplicationGuid", Guid.NewGuid().ToString());
                config.SaveConfig(webConfigPath);
            }

            // IIS application (a modified instance keeps its own)
            string url = null;
            if (Profile.SetupInfo.RegisterToIIS && !IISInfo.UseIISExpress && !Profile.SetupInfo.ModifyInstallation)
            {
                url = RegisterToIIS(webProjectPath);
                if (url == null)
                {
                    status = ErrorStatus.Error;
                }
                else
                {
                    urlBuilder?.WithRoot(url);
                }
            }

            // Event log sources
            if (Profile.SetupInfo.RegisterApplicationToEventLog && File.Exists(webConfigPath))
            {
                try
                {
                    new DiagnosticsInstaller(MessageLog).HandleEventLogSources(true, webConfigPath);
                }
                catch (Exception ex)
                {
                    MessageLog.LogError(ResHelper.GetString("installer.failedregisterappname"), ex);
                    status = ErrorStatus.Error;
                }
            }

            // Windows services
            if (Profile.SetupInfo.IncludeWinServices && !InstallWinServices(webProjectPath))
            {
                status = ErrorStatus.Error;
            }

            if (!Profile.SetupInfo.ModifyInstallation)
            {
                RegisterInstance(webProjectPath, url);
            }

            Progress?.SetProgress(100);

            return Finish(status, worker);
        }


        /// <summary>
        /// Installs the Windows services of the web project's services definition that are not installed yet.
        /// </summary>
        /// <returns>False if it failed</returns>
        private bool InstallWinServices(string webProjectPath)
        {
            MessageLog.LogEvent(ResHelper.GetString("installer.installingwinservices"), EventTypeEnum.ActionStart);
            try
            {
                RefreshSystemContext(webProjectPath);
                foreach (WinServiceItem item in WinServiceHelper.ServicesDefinition.Where(service => ServiceManager.GetService(service.GetServiceName()) == null))
                {
                    ServiceManager.InstallOrUninstall(item.AssemblyName, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageLog.LogError(ResHelper.GetString("installer.failedinstallservices"), ex);
                return false;
            }
        }


        /// <summary>
        /// Clears cached settings, system data and service definitions first, so later reads use
        /// the configuration under path instead of an earlier folder's.
        /// </summary>
        private static void RefreshSystemContext(string path)
        {
            SettingsHelper.AppSettings.Clear();
            SystemHelper.Clear();
            WinServiceHelper.ClearServicesDefinition();

            SystemContext.UseWebApplicationConfiguration = true;
            SystemContext.WebApplicationPhysicalPath = path;
        }


        /// <summary>
        /// Creates the application of the web project in the IIS site of the profile, with its own application pool.
        /// </summary>
        /// <returns>URL of the application, or null if it failed</returns>
        private string RegisterToIIS(string webProjectPath)
        {
            string siteName = Profile.IISInfo.WebSiteName;
            string applicationName = new DirectoryInfo(Profile.IISInfo.TargetInstallationDirectory).Name;
            using (var serverManager = new ServerManager())
            {
                Site site = serverManager.Sites[siteName ?? string.Empty];
                if (site == null)
                {
                    MessageLog.LogEvent(ResHelper.GetString("installer.nowebsite", siteName), EventTypeEnum.Error);
                    return null;
                }

                string applicationPath = "/" + applicationName;
                if (site.Applications[applicationPath] != null)
                {
                    MessageLog.LogEvent(ResHelper.GetString("install.creatingvirtdirfailed", applicationPath), EventTypeEnum.Error);
                    return null;
                }

                string poolName = InstallationConfiguration.APP_POOL_NAME_PREFIX + applicationName;
                if (serverManager.ApplicationPools[poolName] == null)
                {
                    ApplicationPool pool = serverManager.ApplicationPools.Add(poolName);
                    pool.ManagedRuntimeVersion = "v4.0";
                    pool.ManagedPipelineMode = ManagedPipelineMode.Integrated;
                }

                Application application = site.Applications.Add(applicationPath, webProjectPath);
                application.ApplicationPoolName = poolName;
                serverManager.CommitChanges();

                MessageLog.LogEvent(ResHelper.GetString("install.virtdircreated", applicationPath));

                Binding binding = site.Bindings.FirstOrDefault();
                string[] bindingParts = (binding?.BindingInformation ?? "*:80:").Split(':');
                string host = string.IsNullOrEmpty(bindingParts.Last()) ? "localhost" : bindingParts.Last();
                string port = ((bindingParts.Length > 1) && (bindingParts[1] != "80")) ? ":" + bindingParts[1] : string.Empty;
                return (binding?.Protocol ?? "http") + "://" + host + port + applicationPath;
            }
        }


        /// <summary>
        /// Adds the web project to the list of installed instances.
        /// </summary>
        private void RegisterInstance(string webProjectPath, string url)
        {
            string listPath = CMSFilesHelper.GetInstancesListPath(Profile.SetupInfo.ProgramFilesPath);
            var list = new WebProjectList(listPath);
            var project = new WebProjectInfo(webProjectPath);
            string name = new DirectoryInfo(Profile.IISInfo.TargetInstallationDirectory).Name;

            list.AddItem(Guid.NewGuid(), url, name, InstallationConfiguration.CurrentVersion.MainVersion, DateTime.Now, webProjectPath, 0, project.NetVersion, true);
            string error = list.SaveList(listPath);
            if (!string.IsNullOrEmpty(error))
            {
                MessageLog.LogEvent(error, EventTypeEnum.Error);
            }
        }


        private ErrorStatus RunUninstallation(BackgroundWorker worker, List<WebProjectItem> instances, bool removeProgramFiles)
        {
            ErrorStatus status = ErrorStatus.Success;
            MessageLog.LogEvent(ResHelper.GetString("uninstall.started"), EventTypeEnum.ActionStart);

            if (instances.Count > 0)
            {
                using (mRemover = new WebProjectRemover(MessageLog))
                {
                    mRemover.OnWebProjectItemProcessed += (sender, e) => Progress?.SetProgress(e.ProgressPercentage / 2);
                    mRemover.RunSync(instances);
                    if (mRemover.FailedProjects.Count > 0)
                    {
                        status = ErrorStatus.Error;
                    }

                    if (mRemover.RemovedProjects.Count > 0)
                    {
                        RemoveFromList(mRemover.RemovedProjects);
                    }
                }

                mRemover = null;
            }

            if (removeProgramFiles && (worker?.CancellationPending != true))
            {
                MessageLog.LogEvent(ResHelper.GetString("uninstall.removingprogramfiles"), EventTypeEnum.ActionStart);
                var args = new ProgramFilesInstallationEventArgs { InstallDirectory = Profile.SetupInfo.ProgramFilesPath };
                OnUninstallProgramFiles?.Invoke(worker, args);
                if (args.Success)
                {
                    MessageLog.LogEvent(ResHelper.GetString("uninstall.programfilesremoved"));
                }
                else
                {
                    MessageLog.LogEvent(ResHelper.GetString("uninstall.failed"), EventTypeEnum.Error);
                    status = ErrorStatus.CriticalError;
                }
            }

            if (worker?.CancellationPending == true)
            {
                MessageLog.LogEvent(ResHelper.GetString("uninstall.cancelled"), EventTypeEnum.Warning);
                return status;
            }

            MessageLog.LogEvent(ResHelper.GetString((status == ErrorStatus.Success) ? "uninstall.completed" : "uninstall.doneminorerrors"), EventTypeEnum.Success);
            return status;
        }


        private void RemoveFromList(List<WebProjectItem> removedProjects)
        {
            string listPath = CMSFilesHelper.GetInstancesListPath(Profile.SetupInfo.ProgramFilesPath);
            var list = new WebProjectList(listPath);
            list.DeleteItems(removedProjects.Select(p => p.GUID).ToList());
            list.SaveList(listPath);
            MessageLog.LogEvent(ResHelper.GetString("uninstall.removedfromxml"));
        }


        private ErrorStatus Fail(string message)
        {
            MessageLog.LogEvent(message, EventTypeEnum.Error);
            MessageLog.LogEvent(ResHelper.GetString("installer.failed"), EventTypeEnum.Error);
            Profile.SendNotificationEmails(false, message);
            return ErrorStatus.CriticalError;
        }


        private ErrorStatus Finish(ErrorStatus status, BackgroundWorker worker)
        {
            if (worker?.CancellationPending == true)
            {
                MessageLog.LogEvent(ResHelper.GetString("installer.cancelled"), EventTypeEnum.Warning);
                return status;
            }

            string message = ResHelper.GetString((status == ErrorStatus.Success) ? "installer.donesuccessfully" : "installer.doneminorerrors");
            MessageLog.LogEvent(message, EventTypeEnum.Success);
            Profile.SendNotificationEmails(true, message);
            return status;
        }


        private static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string directory in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.Combine(target, directory.Substring(source.Length + 1)));
            }

            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, Path.Combine(target, file.Substring(source.Length + 1)), true);
            }
        }

        #endregion
    }
}
