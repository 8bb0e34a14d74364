using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Installs prerequisites for product installation.
    /// </summary>
    public class PrerequisiteInstaller
    {

        #region "Constants"

        /// <summary>
        /// Sleep time for <see cref="Worker_DoWork"/> method.
        /// </summary>
        private const int THREAD_TIMEOUT = 250;
        private const string MSI_EXTENSION = ".msi";
        private const string EXE_EXTENSION = ".exe";

        #endregion
        #region "Events"

        /// <summary>
        /// Installation failure handler.
        /// </summary>
        /// <param name="ex">Raised exception</param>
        public delegate void InstallationFailure(Exception ex);


        /// <summary>
        /// Installation success handler.
        /// </summary>
        public delegate void InstallationSuccess();

        
        /// <summary>
        /// Fired when prerequisite installation is completed. 
        /// </summary>
        public event InstallationSuccess OnInstallationSuccess;

        
        /// <summary>
        /// Fired when prerequisite installation failed. 
        /// </summary>
        public event InstallationFailure OnInstallationFailure;

        
        /// <summary>
        /// Occurs when changing the progress of background operation.  
        /// </summary>
        public event System.ComponentModel.ProgressChangedEventHandler OnProgressChanged;


        /// <summary>
        /// Occurs when installing msi prerequisite encountered an error. 
        /// </summary>
        public event MsiPackageInstaller.MsiMessageEvent OnMsiInstallationError;


        /// <summary>
        /// Occurs when exception encountered during the installation of msi prerequisite. 
        /// </summary>
        public event MsiPackageInstaller.UnhandledExceptionEvent OnMsiInstallationException;

        #endregion

        #region "Properties"

        /// <summary>
        /// Returns the downloader.
        /// </summary>
        private DownloadHelper DownloadHelper
        {
            get
            {
                if (mDownloadHelper == null)
                {
                    mDownloadHelper = new DownloadHelper();
                    mDownloadHelper.AllowSimultaneousDownload = true;
                    mDownloadHelper.OnItemDownloaded += DownloadHelper_OnItemDownloaded;
                }

                return mDownloadHelper;
            }
        }


        /// <summary>
        /// Returns the helper for building a list of prerequisites.
        /// </summary>
        private PrerequisiteListBuilder PrerequisiteListBuilder
        {
            get
            {
                if (mPrerequisiteListBuilder == null)
                {
                    mPrerequisiteListBuilder = new PrerequisiteListBuilder(InstallationProfile, PackagesDefinitionPath);
                }

                return mPrerequisiteListBuilder;
            }
        }


        /// <summary>
        /// Returns true if there are processes being installed currently or downloads processed.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return Worker.IsBusy || DownloadHelper.IsBusy;
            }
        }


        /// <summary>
        /// Indicates whether the installation in progress.
        /// </summary>
        private bool InstallationInProgress
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets directory for downloading prerequisites.
        /// </summary>
        public string PackagesDownloadDirectory
        {
            get
            {
                if (String.IsNullOrEmpty(mPackagesDownloadDirectory))
                {
                    mPackagesDownloadDirectory = Path.Combine(InstallationProfile.SetupInfo.InstallationTempPath, "Prerequisites");
                }

                return mPackagesDownloadDirectory;
            }
            set
            {
                mPackagesDownloadDirectory = value;
            }
        }


        /// <summary>
        /// Gets or sets path to file with packages definition. If not set the default location is used.
        /// </summary>
        public string PackagesDefinitionPath
        {
            get;
            set;
        }


        /// <summary>
        /// Sets or gets the instance of <see cref="InstallationProfile"/> used during the installation.
        /// </summary>
        public InstallationProfile InstallationProfile
        {
            get;
            private set;
        }


        /// <summary>
        /// Helper for installing an exe package.
        /// </summary>
        private ExeInstaller ExeInstaller
        {
            get
            {
                return mExeInstaller ?? (mExeInstaller = new ExeInstaller(mLog));
            }
        }


        /// <summary>
        /// Helper for installing an msi package.
        /// </summary>
        private MsiPackageInstaller MsiPackageInstaller
        {
            get
            {
                if (mMsiPackageInstaller == null)
                {
                    mMsiPackageInstaller = new MsiPackageInstaller(mLog);
                    mMsiPackageInstaller.OnError += OnMsiInstallationError;
                    mMsiPackageInstaller.OnFatalExit += OnMsiInstallationError;
                    mMsiPackageInstaller.OnFileInUse += OnMsiInstallationError;
                    mMsiPackageInstaller.OnOutOfDiskSpace += OnMsiInstallationError;
                    mMsiPackageInstaller.OnTerminate += OnMsiInstallationError;
                    mMsiPackageInstaller.OnUnhandledException += OnMsiInstallationException;
                }
                return mMsiPackageInstaller;
            }
        }


        /// <summary>
        /// Returns list of prerequisites for installation.
        /// </summary>
        /// <remarks>
        /// If list is null, new list is generated using <see cref="PrerequisiteListBuilder"/>
        /// </remarks>
        public ReadOnlyCollection<PrerequisiteItem> Prerequisites
        {
            get
            {
                return mPrerequisites ?? (mPrerequisites = PrerequisiteListBuilder.BuildPrerequisitesList());
            }
        }


        /// <summary>
        /// Returns items installed successfully.
        /// </summary>
        public List<PrerequisiteItem> InstalledItems
        {
            get
            {
                return mInstalledItems ?? (mInstalledItems = new List<PrerequisiteItem>());
            }
        }


        /// <summary>
        /// Returns list of Installation failed or cancelled items.
        /// </summary>
        public List<PrerequisiteItem> NotInstalledItems
        {
            get
            {
                return mNotInstalledItems ?? (mNotInstalledItems = new List<PrerequisiteItem>());
            }
        }


        /// <summary>
        /// Calculates progress value for one package from packages count.
        /// </summary>
        private double OneItemProgressIncrement
        {
            get
            {
                return 100D / Prerequisites.Count;
            }
        }


        /// <summary>
        /// Background worker for downloading and installing prerequisites.
        /// </summary>
        private System.ComponentModel.BackgroundWorker Worker
        {
            get
            {
                if (mWorker == null)
                {
                    mWorker = new System.ComponentModel.BackgroundWorker();
                    mWorker.WorkerReportsProgress = true;
                    mWorker.WorkerSupportsCancellation = true;
                    mWorker.DoWork += Worker_DoWork;
                    mWorker.RunWorkerCompleted += Worker_RunWorkerCompleted;
                }
                return mWorker;
            }
        }

        #endregion

        #region "Private property"

        /// <summary>
        /// Returns LOG files helper instance.
        /// </summary>
        private IMessageLog mLog
        {
            get;
            set;
        }


        /// <summary>
        /// Returns the indicator whether restart required after the installation of the prerequisite.
        /// </summary>
        public bool RestartRequired
        {
            get;
            private set;
        }

        #endregion


        #region "Fields"

        /// <summary>
        /// Directory for downloading prerequisites.
        /// </summary>
        private string mPackagesDownloadDirectory;
        /// <summary>
        /// Installers for installing packages.
        /// </summary>
        private ReadOnlyCollection<PrerequisiteItem> mPrerequisites;

        /// <summary>
        /// List of successfully installed items.
        /// </summary>
        private List<PrerequisiteItem> mInstalledItems;

        /// <summary>
        /// List of items whose installation failed or cancelled.
        /// </summary>
        private List<PrerequisiteItem> mNotInstalledItems;

        /// <summary>
        /// Indicates whether or not the installation will continue if a prerequisite is not installed successfully.
        /// </summary>
        private bool mBreakOnError = true;

        /// <summary>
        /// Indicates whether to cancel installation.
        /// </summary>
        private bool cancellationPending = false;

        /// <summary>
        /// Helper for installing any exe package.
        /// </summary>
        private ExeInstaller mExeInstaller;

        /// <summary>
        /// Helper for installing any msi package.
        /// </summary>
        private MsiPackageInstaller mMsiPackageInstaller;

        /// <summary>
        /// Helper for downloading packages.
        /// </summary>
        private DownloadHelper mDownloadHelper;

        /// <summary>
        /// Helper for building a prerequisite list.
        /// </summary>
        private PrerequisiteListBuilder mPrerequisiteListBuilder;

        /// <summary>
        /// Background worker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker mWorker;

        /// <summary>
        /// Makes the thread wait.
        /// </summary>
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);

        #endregion

        
        #region "Public properties"

        /// <summary>
        /// Gets or sets whether or not the installation will continue if a prerequisite is not installed successfully.
        /// </summary>
        public bool BreakOnError
        {
            get
            {
                return mBreakOnError;
            }
            set
            {
                mBreakOnError = value;
            }
        }
        #endregion

        #region "Constructors"


        /// <summary>
        /// Creates a new instance of <see cref="PrerequisiteInstaller"/>.
        /// </summary>
        /// <param name="profile">Current <see cref="InstallationProfile"/></param>
        /// <param name="log">Instance of <see cref="IMessageLog"/> for logging events.</param>
        /// <param name="downloadDirectory">Folder for downloading packages.</param>
        /// <param name="packagesFilePath">File path containing packages definition.</param>
        public PrerequisiteInstaller(InstallationProfile profile, IMessageLog log = null, string downloadDirectory = null, string packagesFilePath = null)
        {
            if (profile == null)
            {
                throw new ArgumentNullException(nameof(profile));
            }

            InstallationProfile = profile;
            mLog = log;
            PackagesDownloadDirectory = downloadDirectory;
            PackagesDefinitionPath = packagesFilePath;
        }
        #endregion


        #region "Public methods"


        /// <summary>
        /// Install prerequisite packages.
        /// </summary>
        public void Install()
        {
            cancellationPending = false;
            if (!Directory.Exists(PackagesDownloadDirectory))
            {
                try
                {
                    Directory.CreateDirectory(PackagesDownloadDirectory);
                }
                catch (Exception ex)
                {
                    OnInstallationFailure?.Invoke(ex);
                    return;
                }
            }

            if (OnProgressChanged != null)
            {
                Worker.ProgressChanged -= OnProgressChanged;
                Worker.ProgressChanged += OnProgressChanged;
            }

            Worker.RunWorkerAsync();
        }


        /// <summary>
        /// Cancel the installation.
        /// </summary>
        public void Cancel()
        {
            if (IsBusy)
            {
                LogEvent(ResHelper.GetString("prerequisiteinstaller.cancelled"));
                Abort();
            }
        }


        /// <summary>
        /// Stops installation of prerequisites.
        /// </summary>
        private void Abort()
        {
            DownloadHelper.Cancel();
            Worker.CancelAsync();
            cancellationPending = true;
        }


        /// <summary>
        /// Waits until all items are installed or cancelled by user.
        /// </summary>
        public void WaitToFinish()
        {
            // If the cancellation performed by user - exit.
            if (!AllItemsProcessed() && !cancellationPending)
            {
                LogEvent(ResHelper.GetString("prerequisiteinstaller.waitingforprerequisites"), EventTypeEnum.Warning);
                // Pause the process
                manualResetEvent.WaitOne();
            }
        }
        #endregion


        #region "Private methods"


        /// <summary>
        /// Handles <see cref="System.ComponentModel.BackgroundWorker.DoWork"/> event.
        /// </summary>
        private void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            foreach (PrerequisiteItem item in Prerequisites)
            {
                // Check cancellation
                if (Worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                // Start downloading
                if (item != null && Directory.Exists(PackagesDownloadDirectory))
                {
                    string targetPath = Path.Combine(PackagesDownloadDirectory, Path.GetFileName(item.URL));

                    LogEvent(ResHelper.GetString("prerequisiteinstaller.acquiringpackage", item.DisplayName));
                    DownloadHelper.Download(item.URL, targetPath, item.Checksum, item.FileSize);
                }
            }

            // Handle installation
            while (true)
            {
                // Sleep defined period
                Thread.Sleep(THREAD_TIMEOUT);


                // Break on installation cancellation.
                if (cancellationPending)
                {
                    break;
                }

                // Skip if the installation is in progress
                if (InstallationInProgress)
                {
                    continue;
                }

                // Break if no download is running and all items are processed.
                if (!DownloadHelper.DownloadItems.Any(item => item.Status == DownloadStatusEnum.Downloading))
                {
                    if (AllItemsProcessed())
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles <see cref="DownloadHelper.OnItemDownloaded"/> event.
        /// </summary>
        private void DownloadHelper_OnItemDownloaded(DownloadItem item)
        {
            if (item == null)
            {
                return;
            }

            PrerequisiteItem pp = Prerequisites.FirstOrDefault(p => p.URL == item.URLFrom);
            if (pp == null)
            {
                // If this happens we have bigger problem
                return;
            }

            if (item.Status == DownloadStatusEnum.Succeeded)
            {
                // Start installation of downloaded package.
                LogEvent(ResHelper.GetString("prerequisiteinstaller.downloadcomplete", pp.DisplayName));
                InvokeInstallation();
            }
            else
            {
                LogEvent(ResHelper.GetString("prerequisiteinstaller.downloadfailed", pp.DisplayName, item.ErrorMessage));

                // Put into Not Installed Items to ensure that installation process will terminate.
                NotInstalledItems.Add(pp);

                // Cancel all downloads
                if (BreakOnError)
                {
                    Abort();
                }
            }
        }


        /// <summary>
        /// Handles <see cref="System.ComponentModel.BackgroundWorker.RunWorkerCompleted"/> event.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            manualResetEvent.Set();
            if (e.Error == null && !e.Cancelled && !cancellationPending)
            {
                OnInstallationSuccess?.Invoke();
            }
            else
            {
                OnInstallationFailure?.Invoke(e.Error ?? new OperationCanceledException());
            }
        }


        /// <summary>
        /// Indicates whether every prerequisite item was processed.
        /// </summary>
        /// <returns>True, if each item is either installed or installation failed/cancelled.</returns>
        private bool AllItemsProcessed()
        {
            // If sum of both installed and notInstalled items equals to count of all packages.
            return InstalledItems.Count + NotInstalledItems.Count == Prerequisites.Count;
        }


        /// <summary>
        /// Installs downloaded prerequisites.
        /// </summary>
        /// <param name="recursiveCall">Returns true when this method is called recursively. Default is false.</param>
        private void InvokeInstallation(bool recursiveCall = false)
        {
            // Allow to call this method recursively when an prerequisite is installed
            if ((cancellationPending) || (InstallationInProgress && !recursiveCall))
            {
                return;
            }

            InstallationInProgress = true;

            // Get first not processed prerequisite
            PrerequisiteItem prerequisite = Prerequisites.FirstOrDefault(p => (!InstalledItems.Contains(p) && !NotInstalledItems.Contains(p)));
            if (prerequisite == null)
            {
                InstallationInProgress = false;
                return;
            }

            DownloadItem downloadItem = DownloadHelper.DownloadItems.FirstOrDefault(d => d.URLFrom == prerequisite.URL);
            if (downloadItem?.Status != DownloadStatusEnum.Succeeded)
            {
                InstallationInProgress = false;
                return;
            }


            if ((NotInstalledItems.Count > 0) && BreakOnError)
            {
                // Do not install if BreakOnError is set and any of the packages is not installed and put to the NotInstalledItems list
                NotInstalledItems.Add(prerequisite);
            }
            else
            {
                #region "Installation - msi or exe"

                MsiErrorEnum result = MsiErrorEnum.InstallPackageInvalid;

                // Install prerequisite
                LogEvent(ResHelper.GetString("prerequisiteinstaller.installingpackage", prerequisite.DisplayName));

                try
                {
                    if (string.Compare(prerequisite.Extension, MSI_EXTENSION, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        result = MsiPackageInstaller.InstallMsi(downloadItem.TargetFile, prerequisite.SilentInstallArguments);
                    }
                    else if (string.Compare(prerequisite.Extension, EXE_EXTENSION, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        result = ExeInstaller.Install(downloadItem.TargetFile, prerequisite.SilentInstallArguments, true);
                    }
                }
                catch (Exception ex)
                {
                    string message = LogHelper.GetExceptionLogMessage(ex);
                    LogEvent(message);
                    result = MsiErrorEnum.Failure;
                }
                if (MsiPackageInstaller.SUCCESS_CODES.Contains(result))
                {
                    if (result == MsiErrorEnum.SuccessRebootRequired)
                    {
                        RestartRequired = true;
                    }
                    LogEvent(ResHelper.GetString("prerequisiteinstaller.installcomplete", prerequisite.DisplayName));
                    InstalledItems.Add(prerequisite);
                }
                else
                {
                    LogEvent(ResHelper.GetString("prerequisiteinstaller.installfailed", prerequisite.DisplayName, result));
                    NotInstalledItems.Add(prerequisite);

                    if (BreakOnError)
                    {
                        // Cancel all downloads
                        Abort();
                    }
                }

                #endregion
            }

            Worker.ReportProgress((int)((InstalledItems.Count + NotInstalledItems.Count) * OneItemProgressIncrement));

            if (!cancellationPending)
            {
                // Auto continue installation
                if (!(AllItemsProcessed()))
                {
                    InvokeInstallation(true);
                }
            }

            InstallationInProgress = false;
        }

        #endregion


        #region "Logging"

        /// <summary>
        /// Logs given info to Log file and to console.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="eventType">Type of event. Information type is used by default.</param>
        private void LogEvent(string message, EventTypeEnum eventType = EventTypeEnum.Information)
        {
            if (mLog == null)
            {
                return;
            }

            mLog.LogEvent(message, eventType);
        }

        #endregion
    }
}
