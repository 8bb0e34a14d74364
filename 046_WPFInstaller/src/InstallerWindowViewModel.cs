/*
 * Drives the installer wizard window: it holds the current step, creates each step's view model
 * lazily on first access, and reacts to step changes. Each step change binds the
 * InstallationManager's message log and progress to the viewer of the step about to run, clears
 * the profile when the user switches between main paths, and before the Installation step runs
 * checks disk space, internet access and other running installations. At most one Dialog is shown
 * at a time; the checks, Cancel and OnClosing all open it only when none is open, and its close
 * handler clears it. CanClose and IsFinished decide whether closing the window is allowed,
 * prompted or blocked.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shell;

using CMS.Base;
using CMS.Helpers;

using Installer;

using InstallationHelper;

using WinAppFoundation;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// Represents main window of the application.
    /// </summary>
    public class InstallerWindowViewModel : InstallerBaseViewModel, ICloseable, IDialogEnabled, ITaskbarProgressState
    {
        private string mImageUri;

        #region "Variables"

        private bool mAgreeWithLicenseTerms;
        /// <summary>
        /// The wizard starts on Welcome unless BootStrapper sets CurrentStep from the launch
        /// action.
        /// </summary>
        private StepEnum mCurrentStep = StepEnum.Welcome;
        private StepEnum mPreviousStep = StepEnum.Welcome;

        private WelcomeViewModel mStepWelcome;
        private HomeViewModel mStepHome;
        private LicenseAgreementViewModel mStepLicenseAgreement;
        private QuicgarreTorationViewModel mStepQuicgarreToration;
        private CustomInstallationViewModel mStepCustomInstallation;
        private InstallationViewModel mStepInstallation;
        private UninstallViewModel mStepUninstall;
        private ModifyViewModel mStepModify;
        private ModifyComponentsViewModel mStepModifyComponents;
        private ModuleUsageTrackingViewModel mStepModuleUsageTracking;

        /// <summary>
        /// None until the first main step is entered, so the first entry never clears the profile.
        /// </summary>
        private StepEnum mLastMainStep = StepEnum.None;

        private DialogViewModel mDialog;

        private readonly bool mBootStrapperAvailable;
        private readonly InstallationProfile mProfile;
        private readonly InstallationManager mInstaller;

        /// <summary>
        /// True at start; CancelInstaller sets it false and ActionCompleted sets it back when
        /// progress completes.
        /// </summary>
        private bool mCanClose = true;

        /// <summary>
        /// Built once with the documentation URL for the "installation" topic.
        /// </summary>
        private readonly ICommand mOpenDocumentation = new OpenUrlCommand(CMS.Helpers.DocumentationHelper.GetDocumentationTopicUrl("installation"));

        private TaskbarItemProgressState mTaskBarProgressState;
        private double mTaskBarProgressValue;

        #endregion

        #region "Constructor"

        public InstallerWindowViewModel(InstallationProfile profile, InstallationManager installer, bool bootStrapperAvailable)
            : base(null)
        {
            mProfile = profile;
            mInstaller = installer;
            mBootStrapperAvailable = bootStrapperAvailable;

            // Reading these properties creates both step view models; when either progress viewer
            // completes, ActionCompleted updates the close state.
            StepUninstall.ProgressLogViewer.ProgressViewer.ProgressCompleted += ActionCompleted;
            StepInstallation.ProgressLogViewer.ProgressViewer.ProgressCompleted += ActionCompleted;

            // Reloading the custom installation step also reloads module usage tracking.
            StepCustomInstallation.OnReload += (sender, args) => StepModuleUsageTracking.Reload();
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Installation profile.
        /// </summary>
        protected override InstallationProfile Profile => mProfile;


        /// <summary>
        /// Indicates whether BootStrapper is available or not.
        /// </summary>
        protected override bool BootStrapperAvailable => mBootStrapperAvailable;


        /// <summary>
        /// Installation manager.
        /// </summary>
        protected override InstallationManager Installer => mInstaller;


        /// <summary>
        /// Indicates whether user agreed with license terms or not.
        /// </summary>
        public bool AgreeWithLicenseTerms
        {
            get
            {
                return mAgreeWithLicenseTerms;
            }
            set
            {
                mAgreeWithLicenseTerms = value;
                NotifyChange("AgreeWithLicenseTerms");
            }
        }


        /// <summary>
        /// Indicates if the bundle of different version is already installed.
        /// </summary>
        public bool IsBundleOfDifferentVersionAlreadyInstalled => Installer.IsBundleOfDifferentVersionAlreadyInstalled;


        /// <summary>
        /// Wrapper step, step which currently is active.
        /// </summary>
        public StepEnum CurrentStep
        {
            get
            {
                return mCurrentStep;
            }
            set
            {
                // Change notification is sent before CurrentStepChanged, which may itself set
                // CurrentStep again.
                var oldValue = mCurrentStep;
                mCurrentStep = value;
                NotifyChange("CurrentStep");
                CurrentStepChanged(oldValue, value);
            }
        }


        /// <summary>
        /// Step which was opened before current step was opened.
        /// </summary>
        public StepEnum PreviousStep
        {
            get
            {
                return mPreviousStep;
            }
            set
            {
                mPreviousStep = value;
                NotifyChange("PreviousStep");
            }
        }


        private void SetLastMainStep(StepEnum step)
        {
            // The profile is cleared only when moving from one recorded main step to a different
            // one; returning to the same main step keeps the user's input.
            if ((mLastMainStep != StepEnum.None) && (step != StepEnum.None) && (step != mLastMainStep))
            {
                Profile.Clear();

                // After the clear, the custom step is refilled for the profile's development model
                // and the tracking step is reloaded.
                if (step == StepEnum.Custom)
                {
                    StepCustomInstallation.InitializeInstallationContent(Profile.SetupInfo.DevelopmentModel);
                    StepCustomInstallation.Reload();
                }

                // Reset status
                if (step == StepEnum.ModuleUsageTracking)
                {
                    StepModuleUsageTracking.Reload();
                }
            }

            mLastMainStep = step;
        }


        /// <summary>
        /// Gets or sets the path to the splash image.
        /// </summary>
        public string ImageUri
        {
            get
            {
                // A missing or empty path falls back to the built-in close image resource; the
                // check runs on every read.
                if (string.IsNullOrEmpty(mImageUri) || !System.IO.File.Exists(mImageUri))
                {
                    // Default image uri
                    mImageUri = @"/WPFInstaller;component/Resources/close.png";
                }
                return mImageUri;
            }
            set
            {
                mImageUri = value;
            }
        }


        /// <summary>
        /// Windows 7 and later state of progress bar
        /// </summary>
        public TaskbarItemProgressState ProgressState
        {
            get
            {
                return mTaskBarProgressState;
            }
            set
            {
                mTaskBarProgressState = value;
                NotifyChange("ProgressState");
            }
        }


        /// <summary>
        /// Current progress bar value
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return mTaskBarProgressValue;
            }
            set
            {
                mTaskBarProgressValue = value;
                NotifyChange("ProgressValue");
            }
        }


        /// <summary>
        /// View model of Welcome step.
        /// </summary>
        public WelcomeViewModel StepWelcome => mStepWelcome ?? (mStepWelcome = new WelcomeViewModel(this));


        /// <summary>
        /// View model of License agreement step.
        /// </summary>
        public LicenseAgreementViewModel StepLicenseAgreement => mStepLicenseAgreement ?? (mStepLicenseAgreement = new LicenseAgreementViewModel(this));


        /// <summary>
        /// View model of Home step.
        /// </summary>
        public HomeViewModel StepHome => mStepHome ?? (mStepHome = new HomeViewModel(this));


        /// <summary>
        /// View model of Quick installation step.
        /// </summary>
        public QuicgarreTorationViewModel StepQuicgarreToration => mStepQuicgarreToration ?? (mStepQuicgarreToration = new QuicgarreTorationViewModel(this));


        /// <summary>
        /// View model of Custom installation step.
        /// </summary>
        public CustomInstallationViewModel StepCustomInstallation => mStepCustomInstallation ?? (mStepCustomInstallation = new CustomInstallationViewModel(this, StepInstallation.ProgressLogViewer.MessageLog));


        /// <summary>
        /// View model of Installation step.
        /// </summary>
        public InstallationViewModel StepInstallation => mStepInstallation ?? (mStepInstallation = new InstallationViewModel(this));


        /// <summary>
        /// View model of Module usage tracking step.
        /// </summary>
        public ModuleUsageTrackingViewModel StepModuleUsageTracking => mStepModuleUsageTracking ?? (mStepModuleUsageTracking = new ModuleUsageTrackingViewModel(this));


        /// <summary>
        /// View model of Uninstall step.
        /// </summary>
        public UninstallViewModel StepUninstall => mStepUninstall ?? (mStepUninstall = new UninstallViewModel(this));
        

        /// <summary>
        /// View model of Modify step.
        /// </summary>
        public ModifyViewModel StepModify => mStepModify ?? (mStepModify = new ModifyViewModel(this));


        /// <summary>
        /// View model of Modify components step.
        /// </summary>
        public ModifyComponentsViewModel StepModifyComponents => mStepModifyComponents ?? (mStepModifyComponents = new ModifyComponentsViewModel(this));


        /// <summary>
        /// View model of dialog.
        /// </summary>
        public DialogViewModel Dialog
        {
            get
            {
                return mDialog;
            }
            set
            {
                mDialog = value;
                NotifyChange("Dialog");
            }
        }


        /// <summary>
        /// Indicates whether window can be closed.
        /// </summary>
        public bool CanClose
        {
            get
            {
                return mCanClose;
            }
            set
            {
                mCanClose = value;
                NotifyChange("CanClose");
            }
        }


        private bool IsFinished { get; set; }


        /// <summary>
        /// Opens documentation.
        /// </summary>
        public ICommand OpenDocumentation => mOpenDocumentation;

        #endregion

        #region "Methods"

        private void CurrentStepChanged(StepEnum oldValue, StepEnum newValue)
        {
            // Setting the same step again does nothing.
            if (oldValue != newValue)
            {
                PreviousStep = oldValue;

                // Going from Home to ModuleUsageTracking starts the QuicgarreToration path; it
                // records the main step, binds the installer to the installation viewer, prepares
                // that installation and skips the handling below.
                if (WasQuicgarreTorationStarted(oldValue, newValue))
                {
                    SetLastMainStep(newValue);
                    InitiateInstaller(StepInstallation.ProgressLogViewer);
                    StepQuicgarreToration.InitializeDancingGoatCoreInstallation();
                    return;
                }

                // True when every bit of newValue lies within the MainStep mask, so only main
                // steps are recorded.
                if ((newValue & StepEnum.MainStep) == newValue)
                {
                    SetLastMainStep(newValue);
                }

                switch (newValue)
                {
                    case StepEnum.Custom:
                        InitiateInstaller(StepInstallation.ProgressLogViewer);
                        break;

                    case StepEnum.Uninstall:
                        InitiateInstaller(StepUninstall.ProgressLogViewer);
                        break;

                    case StepEnum.Modify:
                        StepModify.ResetSelection();
                        InitiateInstaller(StepInstallation.ProgressLogViewer);
                        break;

                    case StepEnum.Installation:
                        // The checks run in order and stop at the first failure, which opens its
                        // own dialog; for example with too little disk space neither the internet
                        // nor the service check runs.
                        if (CheckDiskSpace() && CheckInternetConnection() && CheckRunningInstallations())
                        {
                            StepInstallation.RunInstallation();
                        }
                        else
                        {
                            // Reverting re-enters this method with Installation as the old value,
                            // so PreviousStep becomes Installation.
                            CurrentStep = oldValue;
                        }
                        break;
                }
            }
        }


        private static bool WasQuicgarreTorationStarted(StepEnum oldStep, StepEnum newStep)
        {
            return (oldStep == StepEnum.Home) && (newStep == StepEnum.ModuleUsageTracking);
        }


        /// <summary>
        /// Cancels installation.
        /// </summary>
        public void Cancel()
        {
            // Ignored while another dialog is open or while closing is blocked by a cancel in
            // progress.
            if (Dialog == null && CanClose)
            {
                bool isUninstall = ((CurrentStep == StepEnum.Uninstall));

                Dialog = new DialogViewModel(
                    ResHelper.GetString(isUninstall ? "canceldialog.uninstallheader" : "canceldialog.installheader"),
                    ResHelper.GetString(isUninstall ? "canceldialog.uninstalldetails" : "canceldialog.installdetails")
                    );

                Dialog.DialogClosed += (sender, args) =>
                {
                    // IsBusy is read when the dialog closes, so a run that ended while the prompt
                    // was shown is not cancelled.
                    if (args.DialogResult && Installer.IsBusy)
                    {
                        CancelInstaller();
                    }
                    Dialog = null;
                };
            }
        }


        private void InitiateInstaller(ProgressLogViewerViewModel progressViewModel)
        {
            // Redirects the manager's messages and progress to the given step's viewer; the
            // Custom, Modify and QuicgarreToration paths use the installation viewer, Uninstall
            // its own.
            Installer.MessageLog = progressViewModel.MessageLog;
            Installer.Progress = progressViewModel.ProgressViewer;
        }


        private void CancelInstaller()
        {
            // Closing stays blocked until the progress viewer reports completion and
            // ActionCompleted sets CanClose again.
            CanClose = false;
            Installer.Cancel();
            StepCustomInstallation.Reload();
        }

        private bool CheckDiskSpace()
        {
            // Zero means enough space; a non-zero value is the amount that was required, shown in
            // the dialog message.
            int programFilesAvailableSpace = 0;
            int websiteAvailableSpace = 0;

            string websiteDetail = null;

            bool websiteCouldNotDetermine = false;

            string websitePath = Profile.IISInfo.TargetInstallationDirectory;

            try
            {
                // The website check is wrapped so it runs only on the branches that need it.
                Func<bool> websiteDiskSpaceAvailable = () => FileSystemHelper.IsDiskSpaceAvailable(websitePath, 500);

                // When program files are installed, they need 1600 at their path; the website is
                // checked for 500 only when it is on another drive root.
                if (Installer.InstallProgramFiles)
                {
                    if (!FileSystemHelper.IsDiskSpaceAvailable(Profile.SetupInfo.ProgramFilesPath, 1600))
                    {
                        programFilesAvailableSpace = 1600;
                    }

                    // Roots compare case-insensitively, so "C:\" and "c:\" are one disk; an empty
                    // website path also counts as one disk and skips the website check.
                    bool onOneDisk = string.IsNullOrEmpty(websitePath)
                                        || Path.GetPathRoot(Profile.SetupInfo.ProgramFilesPath).ToLowerCSafe() == Path.GetPathRoot(websitePath).ToLowerCSafe();
                    if (!onOneDisk)
                    {
                        if (!websiteDiskSpaceAvailable())
                        {
                            websiteAvailableSpace = 500;
                        }
                    }
                }
                else
                {
                    // Without a program-files install, the website is checked only when a target
                    // directory is set and the profile is not installing program files alone.
                    bool installationWithWebsite = !string.IsNullOrEmpty(websitePath) && !Installer.Profile.SetupInfo.InstallOnlyProgramFiles;
                    if (installationWithWebsite)
                    {
                        if (!websiteDiskSpaceAvailable())
                        {
                            websiteAvailableSpace = 500;
                        }
                    }
                }
            }
            catch (Win32Exception ex)
            {
                // A Win32Exception from either check replaces the shortage details with a
                // cannot-determine message.
                websiteDetail = ResHelper.GetString("diskspacedialog.cantdetermine.detail", ex.Message);
                websiteCouldNotDetermine = true;
            }

            bool diskSpaceAvailable = (websiteAvailableSpace == 0) && (programFilesAvailableSpace == 0);

            if (websiteCouldNotDetermine || !diskSpaceAvailable)
            {
                if (Dialog == null)
                {
                    // Each shortage adds one line naming the required amount and the drive root,
                    // for example 1600 for the program-files root.
                    if (string.IsNullOrEmpty(websiteDetail))
                    {
                        if (programFilesAvailableSpace > 0)
                        {
                            websiteDetail += ResHelper.GetString("diskspacedialog.detail", programFilesAvailableSpace, Path.GetPathRoot(Profile.SetupInfo.ProgramFilesPath)) + Environment.NewLine;
                        }
                        if (websiteAvailableSpace > 0)
                        {
                            websiteDetail += ResHelper.GetString("diskspacedialog.detail", websiteAvailableSpace, Path.GetPathRoot(websitePath)) + Environment.NewLine;
                        }
                    }

                    Dialog = new DialogViewModel(ResHelper.GetString("diskspacedialog.header"), websiteDetail);
                    Dialog.PositiveButtonText = ResHelper.GetString("dialog.ok");
                    Dialog.NegativeButtonVisible = false;

                    Dialog.DialogClosed += (sender, e) =>
                    {
                        Dialog = null;
                    };
                }
            }
            // The result depends only on the recorded shortages, so a cannot-determine dialog
            // alone does not stop the step.
            return (websiteAvailableSpace == 0) && (programFilesAvailableSpace == 0);
        }


        private bool CheckInternetConnection()
        {
            // The connection is tested only when the installer says the run needs internet access.
            bool connected = !Installer.IsInternetConnectionNeeded() || NetworkHelper.IsInternetAvailable();
            if (!connected)
            {
                if (Dialog == null)
                {
                    Dialog = new DialogViewModel(ResHelper.GetString("internetconnectiondialog.header"), ResHelper.GetString("internetconnectiondialog.detail"));
                    Dialog.PositiveButtonText = ResHelper.GetString("dialog.ok");
                    Dialog.NegativeButtonVisible = false;

                    Dialog.DialogClosed += (sender, e) =>
                    {
                        Dialog = null;
                    };
                }
            }

            return connected;
        }


        public bool CheckRunningInstallations()
        {
            var exeInstaller = new ExeInstaller(Installer.MessageLog);

            // A false result from WaitForInstallerService with an argument of 0 opens the
            // another-installation dialog and stops the step.
            bool runningInstallations = exeInstaller.WaitForInstallerService(0);
            if (!runningInstallations)
            {
                if (Dialog == null)
                {
                    Dialog = new DialogViewModel(ResHelper.GetString("anotherinstallationdialog.header"), ResHelper.GetString("anotherinstallationdialog.detail"));
                    Dialog.PositiveButtonText = ResHelper.GetString("dialog.ok");
                    Dialog.NegativeButtonVisible = false;

                    Dialog.DialogClosed += (sender, e) =>
                    {
                        Dialog = null;
                    };
                }
            }

            return runningInstallations;
        }


        private void ActionCompleted(object sender, ProgressCompletedEventArgs e)
        {
            // Closing is allowed again whatever the outcome; only a successful run sets
            // IsFinished, which lets the window close without a prompt.
            CanClose = true;

            if (e.Status == FinalStatusEnum.Success)
            {
                IsFinished = true;
            }
        }

        #endregion

        #region "ICloseable members"

        /// <summary>
        /// Occurs when window should be closed.
        /// </summary>
        public event EventHandler RequestClose;


        /// <summary>
        /// Represents raising RequestClose event.
        /// </summary>
        public void RaiseRequestClose()
        {
            // The event is raised only when there is a subscriber; BootStrapper subscribes to
            // close its window.
            if (RequestClose != null)
            {
                RequestClose(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Represents closing event of control on which it's bound.
        /// </summary>
        /// <param name="sender">Control which raised closing event.</param>
        /// <param name="e">Arguments of cancel event.</param>
        public void OnClosing(object sender, CancelEventArgs e)
        {
            // While a cancel is in progress the close is always blocked, and the code below can
            // only keep it blocked or leave it as it is.
            if (!CanClose)
            {
                e.Cancel = true;
            }

            // If a dialog is already open, no other one opens. Otherwise, while the
            // installer is busy the cancel prompt is used. When it is idle and unfinished, a
            // confirmation is shown and the window closes only through RaiseRequestClose if the
            // user agrees.
            if (Dialog == null)
            {
                if (Installer.IsBusy)
                {
                    Cancel();
                }
                else if (!IsFinished)
                {
                    Dialog = new DialogViewModel(ResHelper.GetString("closedialog.header"), null);
                    Dialog.DialogClosed += (o, args) =>
                    {
                        if (args.DialogResult)
                        {
                            RaiseRequestClose();
                        }
                        Dialog = null;
                    };
                }
                // Closing is held back unless the run has finished.
                e.Cancel = !IsFinished;
            }
            else
            {
                // A close asked again while a dialog is shown is held back as well
                e.Cancel |= !IsFinished;
            }
        }

        #endregion
    }
}
