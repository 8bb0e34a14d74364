/*
 * View model for the installation progress page: it starts the installation and, when progress
 * reports a final status, turns the outcome into page state. The constructor hooks
 * OnProgressCompleted to the lazily built progress/log sub-model. RunInstallation marks the run as
 * in progress, refreshes the component catalog and starts the actions asynchronously.
 * OnProgressCompleted stores the URL builder from the result and picks one of three outcomes:
 * success, back to the wizard, or cancel. For success and cancel it sets the status flags and link
 * flags, and turns the cancel button into a command that closes the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;

using WPFFramework;
using Installer;
using InstallationHelper;

namespace WPFInstaller
{
    /// <summary>
    /// Installation progress window model.
    /// </summary>
    public class InstallationViewModel : InstallerBaseViewModel
    {
        #region "Commands internal class"

        /// <summary>
        /// Treats the command parameter as a path and hands it to Process.Start; a null, empty or
        /// non-string parameter does nothing.
        /// </summary>
        private class OpenFileSystemCommand : BaseCommand<string>
        {
            public override void Execute(object parameter)
            {
                string dir = parameter as string;
                if (!string.IsNullOrEmpty(dir))
                {
                    Process.Start(dir);
                }
            }
        }

        #endregion


        #region "Variables"

        /// <summary>
        /// Built on first read of ProgressLogViewer, so code should go through that property rather
        /// than this field.
        /// </summary>
        private ProgressLogViewerViewModel mProgressLogViewer = null;
        /// <summary>
        /// Stays null until OnProgressCompleted runs, so WebSiteURL and AdminURL return null before
        /// then.
        /// </summary>
        private IInstallationUrlBuilder mUrlBuilder;

        private int mCurrentSlideIndex = 0;
        /// <summary>
        /// The in-progress, successful and failed flags are kept mutually exclusive by their
        /// setters.
        /// </summary>
        private bool mInstallationInProgress = false;
        private bool mInstallationSuccessful = false;
        private bool mInstallationFailed = false;
        private bool mShowWebSiteURL = false;
        private bool mAnySampleSiteRunning;
        private bool mShowAdminURL = false;
        private bool mShowOpenProject = false;
        private readonly ICommand mShowHostedDemo = new OpenUrlCommand("https://vendor.example/get-started/hosted-trial?utm_source=uninstallProduct&utm_medium=link&utm_campaign=uninstallProduct");
        private readonly ICommand mShowTutorial = new OpenUrlCommand(InstallationConfiguration.InstallerTutorialUrl);
        private readonly ICommand mOpenFileSystem = new OpenFileSystemCommand();
        private readonly ICommand mOpenURL = new OpenUrlCommand();

        #endregion


        #region "Constructor"

        public InstallationViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
            // Reading ProgressLogViewer here builds the sub-model in the constructor, so the
            // handler is attached before RunInstallation can start the actions. The base
            // constructor has already run at this point.
            ProgressLogViewer.ProgressViewer.ProgressCompleted += OnProgressCompleted;
        }

        #endregion


        #region "Public Properties"

        /// <summary>
        /// Installation page index (which progress slide to show).
        /// </summary>
        public int CurrentSlideIndex
        {
            get
            {
                return mCurrentSlideIndex;
            }
            private set
            {
                mCurrentSlideIndex = value;
                NotifyChange("CurrentSlideIndex");
            }
        }


        /// <summary>
        /// Sub model with progress and log.
        /// </summary>
        public ProgressLogViewerViewModel ProgressLogViewer
        {
            get
            {
                if (mProgressLogViewer == null)
                {
                    // The parent is passed as taskbar progress state only if it implements
                    // ITaskbarProgressState; otherwise the cast yields null.
                    mProgressLogViewer = new ProgressLogViewerViewModel(this, ParentViewModel as ITaskbarProgressState);
                    // Until the run finishes, the cancel button runs a CancelCommand with the
                    // parent as its parameter; OnProgressCompleted replaces both on success and on
                    // cancel.
                    mProgressLogViewer.ProgressViewer.CancelCommand = new CancelCommand();
                    mProgressLogViewer.ProgressViewer.CancelParameter = ParentViewModel;
                }
                return mProgressLogViewer;
            }
        }


        /// <summary>
        /// Previous installation step.
        /// </summary>
        public StepEnum PreviousStep
        {
            get
            {
                // The step is stored on the progress viewer as its FallbackStep and read back when
                // the status is Back.
                return ProgressLogViewer.ProgressViewer.FallbackStep;
            }
            set
            {
                ProgressLogViewer.ProgressViewer.FallbackStep = value;
            }
        }


        /// <summary>
        /// True if installation is in progress.
        /// </summary>
        public bool InstallationInProgress
        {
            get
            {
                return mInstallationInProgress;
            }
            set
            {
                mInstallationInProgress = value;

                // Setting true clears the other two flags through their setters; they are set to
                // false, so the clearing does not cascade back. For example,
                // InstallationInProgress = true sets Successful and Failed to false, and each
                // setter raises its own change notice.
                if (value)
                {
                    InstallationSuccessful = false;
                    InstallationFailed = false;
                }

                NotifyChange("InstallationInProgress");
            }
        }


        /// <summary>
        /// True if installation is successfully completed.
        /// </summary>
        public bool InstallationSuccessful
        {
            get
            {
                return mInstallationSuccessful;
            }
            set
            {
                mInstallationSuccessful = value;

                if (value)
                {
                    InstallationInProgress = false;
                    InstallationFailed = false;
                }

                NotifyChange("InstallationSuccessful");
            }
        }


        /// <summary>
        /// True if installation failed.
        /// </summary>
        public bool InstallationFailed
        {
            get
            {
                return mInstallationFailed;
            }
            set
            {
                mInstallationFailed = value;

                if (value)
                {
                    InstallationInProgress = false;
                    InstallationSuccessful = false;
                }

                NotifyChange("InstallationFailed");
            }
        }

        /// <summary>
        /// Project directory.
        /// </summary>
        public string ProjectDirectory
        {
            get
            {
                // Returns null unless the open-project or website link is shown. Only the
                // ShowOpenProject setter raises a change notice for this property.
                return (ShowOpenProject || ShowWebSiteURL) ? Profile.IISInfo.TargetInstallationDirectory : null;
            }
        }

        /// <summary>
        /// True if should show Open project link.
        /// </summary>
        public bool ShowOpenProject
        {
            get { return mShowOpenProject; }
            set { mShowOpenProject = value; NotifyChange("ShowOpenProject"); NotifyChange("ProjectFile"); NotifyChange("ProjectDirectory"); }
        }

        /// <summary>
        /// Project file.
        /// </summary>
        public string ProjectFile
        {
            get
            {
                if (ShowOpenProject)
                {
                    // By default the path is the target directory plus the configured solution
                    // file.
                    string file = Path.Combine(Profile.IISInfo.TargetInstallationDirectory, Profile.SetupInfo.TargetSolutionFile);
                    if (Profile.IISInfo.InstallToExistingAdministration)
                    {
                        // When installing to an existing administration, the file name comes from
                        // the first template instead. For example, directory C:\inst and project
                        // name Site give C:\inst\Site.sln. First() throws if there are no
                        // templates.
                        file = Path.Combine(Profile.IISInfo.TargetInstallationDirectory, Profile.WebSitesInfo.Templates.First().ProjectDirectoryName + ".sln");
                    }
                    return file;
                }

                return null;
            }
        }

        /// <summary>
        /// True if any sample web site was set to run and setup completed successfully.
        /// </summary>
        public bool AnySampleSiteRunning
        {
            get { return mAnySampleSiteRunning; }
            set
            {
                mAnySampleSiteRunning = value;
                NotifyChange("AnySampleSiteRunning");
                NotifyChange("ShowWebSiteURL");
            }
        }


        /// <summary>
        /// True if should show Website URL.
        /// </summary>
        public bool ShowWebSiteURL
        {
            get { return mShowWebSiteURL; }
            set { mShowWebSiteURL = value; NotifyChange("ShowWebSiteURL"); NotifyChange("WebSiteURL"); }
        }


        /// <summary>
        /// True if should show Administration URL.
        /// </summary>
        public bool ShowAdminURL
        {
            get { return mShowAdminURL; }
            set { mShowAdminURL = value; NotifyChange("ShowAdminURL"); NotifyChange("AdminURL"); }
        }


        /// <summary>
        /// URL of the samples web site.
        /// </summary>
        public string WebSiteURL
        {
            get
            {
                // The null-conditional operator yields null before completion, while the builder
                // field is still null.
                return mUrlBuilder?.GetSiteUrl();
            }
        }


        /// <summary>
        /// URL of the administration part of the installed system.
        /// </summary>
        public string AdminURL
        {
            get
            {
                return mUrlBuilder?.GetAdministrationUrl();
            }
        }


        /// <summary>
        /// Command to open Hosted demo.
        /// </summary>
        public ICommand ShowHostedDemo
        {
            get
            {
                return mShowHostedDemo;
            }
        }


        /// <summary>
        /// Command to open video tutorial.
        /// </summary>
        public ICommand ShowTutorial
        {
            get
            {
                return mShowTutorial;
            }
        }


        /// <summary>
        /// Command to open file system directory.
        /// </summary>
        public ICommand OpenFileSystem
        {
            get
            {
                return mOpenFileSystem;
            }
        }

        /// <summary>
        ///  Command to open URL in default browser.
        /// </summary>
        public ICommand OpenURL
        {
            get
            {
                return mOpenURL;
            }
        }

        #endregion


        #region "Public Methods"

        /// <summary>
        /// Runs the installation.
        /// </summary>
        public void RunInstallation()
        {
            // Setting this first clears any earlier success or failure before the new run begins.
            InstallationInProgress = true;
            // The catalog is updated from the profile's installation before the actions start, so
            // the actions see the current selection.
            Profile.ComponentProvider.InstallationCatalog.UpdateCatalog(Profile.GetInstallation());

            // Returns without waiting for the actions; the outcome arrives later through
            // ProgressCompleted, handled by OnProgressCompleted.
            Installer.PerformActionsAsync();
        }


        #endregion

        #region "Private methods"

        void OnProgressCompleted(object sender, ProgressCompletedEventArgs e)
        {
            var progress = ProgressLogViewer.ProgressViewer;
            // No site is run when only program files are installed or an existing installation is
            // being modified.
            bool executeSite = !Profile.SetupInfo.InstallOnlyProgramFiles && !Profile.SetupInfo.ModifyInstallation;

            // Taken for every status, not only success, so the URL getters can return values after
            // Back or Cancel too.
            mUrlBuilder = e.GetResult<IInstallationUrlBuilder>();

            switch (e.Status)
            {
                case FinalStatusEnum.Success:
                    InstallationSuccessful = true;
                    bool registerToIIS = Profile.SetupInfo.RegisterToIIS;
                    bool anySiteRunning = Profile.WebSitesInfo.Templates.Any(t => t.RunSite);
                    // A narrower version of the check above: the site must run, and its template
                    // name must start with the fixed prefix, ignoring case.
                    bool anySampleRunning = Profile.WebSitesInfo.Templates.Any(t => t.RunSite && t.WebTemplateName.StartsWith("DancingGoat", StringComparison.OrdinalIgnoreCase));
                    // The flags combine as follows. With executeSite true and registerToIIS false,
                    // only ShowOpenProject is true. With registerToIIS true, the admin URL is
                    // shown, and the website URL is shown only if some template runs its site.
                    // With executeSite false, all four are false.
                    AnySampleSiteRunning = executeSite && registerToIIS && anySampleRunning;
                    ShowWebSiteURL = executeSite && registerToIIS && anySiteRunning;
                    ShowOpenProject = executeSite && !registerToIIS;
                    ShowAdminURL = executeSite && registerToIIS;
                    // The cancel button becomes a finish button that closes the window, with the
                    // parent passed as the parameter.
                    progress.CancelLabel = AbstractWPFResHelper.GetString("wizard.finish");
                    progress.CancelParameter = ParentViewModel;
                    progress.CancelCommand = new CloseWindowCommand();
                    break;

                case FinalStatusEnum.Back: // Close installation and return back to wizard
                    // The wizard goes back to the stored PreviousStep only if the parent is an
                    // InstallerWindowViewModel. The status flags are not changed in this case.
                    var windowViewModel = ParentViewModel as InstallerWindowViewModel;
                    if (windowViewModel != null)
                    {
                        windowViewModel.CurrentStep = PreviousStep;
                    }
                    ProgressLogViewer.Clear();
                    break;

                case FinalStatusEnum.Cancel:
                    InstallationFailed = true;
                    // After a cancel, the open-project link appears only if the target directory
                    // already exists on disk.
                    ShowOpenProject = executeSite && Directory.Exists(Profile.IISInfo.TargetInstallationDirectory);
                    progress.CancelLabel = AbstractWPFResHelper.GetString("wizard.close");
                    progress.CancelParameter = ParentViewModel;
                    progress.CancelCommand = new CloseWindowCommand();
                    break;
            }
        }

        #endregion
    }
}
