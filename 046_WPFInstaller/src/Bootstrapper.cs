/*
 * Hosts the installer inside the WiX bootstrapper engine, or as a plain process when no engine is
 * present. Run attaches detection handlers, starts detection, then takes one of three paths. A
 * console install or uninstall runs when any command-line argument is given; the WPF wizard runs
 * for full or passive display or when there is no engine; otherwise the application shuts down at
 * once. Profile, Installer, WiXInstaller, ViewModel and View are created lazily on first access
 * and shared. The InstallationManager is wired to WiXInstaller so program-file installs, progress
 * and messages pass through the engine, and errorOccured collects failures that
 * ShutdownApplication turns into the exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using CMS.DataEngine;

using Installer;

using InstallationHelper;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using WinAppFoundation;

using WPFFramework;

using LogLevel = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel;

namespace WPFInstaller
{
    /// <summary>
    /// WiX BootStrapper application
    /// </summary>
    public class BootStrapper : BootstrapperApplication
    {
        /// <summary>
        /// Installer will output this value when unhandled exception is catched.
        /// </summary>
        public const int ERROR_CODE = 1;


        /// <summary>
        /// Event log source and log used only by AttachConsole, when looking up the parent process
        /// fails.
        /// </summary>
        private const string EVENT_LOG_SOURCE = "Kentico Teldato Installer";
        private const string EVENT_LOG_NAME = "Application";

        /// <summary>
        /// Caption of MessageBox which is displayed when unexpected error occurs.
        /// </summary>
        public const string ERROR_MESSAGEBOX_CAPTION = "Kentico Teldato Installer - Error occurred";


        /// <summary>
        /// Static, so one window is shared by every BootStrapper instance; the View getter creates
        /// it once.
        /// </summary>
        private static InstallerWindow mView;

        /// <summary>
        /// Separate locks let the Installer getter read Profile, which takes its own lock, without
        /// reentering the installer lock.
        /// </summary>
        private readonly static object installerLock = new object();
        private readonly static object installationProfileLock = new object();

        private InstallerWindowViewModel mViewModel;
        private InstallationManager mInstaller;
        private WiXInstaller mWiXInstaller;

        /// <summary>
        /// Volatile so the unlocked null check in Profile sees a fully published instance from
        /// another thread.
        /// </summary>
        private volatile InstallationProfile mInstallationProfile;

        /// <summary>
        /// Failures are ORed into this flag by console validation, the console install path and
        /// Installer_OnActionComplete; it is never reset, so one failure makes the exit code
        /// ERROR_CODE.
        /// </summary>
        private bool errorOccured;

        private InstallationProfile Profile
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once created, the inner
                // one stops two threads that both saw null from building two profiles.
                if (mInstallationProfile == null)
                {
                    lock (installationProfileLock)
                    {
                        if (mInstallationProfile == null)
                        {
                            mInstallationProfile = new InstallationProfile(new InstallationPathProvider());
                        }
                    }
                }
                return mInstallationProfile;
            }
        }


        /// <summary>
        /// Not locked; the Installer getter and Run are its callers that subscribe to its events.
        /// </summary>
        private WiXInstaller WiXInstaller => mWiXInstaller ?? (mWiXInstaller = new WiXInstaller(this));


        /// <summary>
        /// Gets instance of <see cref="InstallationManager"/> class.
        /// </summary>
        private InstallationManager Installer
        {
            get
            {
                // The manager is built and wired once under the lock, so each handler below is
                // attached a single time however often the property is read.
                lock (installerLock)
                {
                    if (mInstaller == null)
                    {
                        mInstaller = new InstallationManager(Profile);
                        mInstaller.ActionComplete += Installer_OnActionComplete;

                        // Without an engine there is nothing to install program files through, so
                        // the WiX hooks, progress and message forwarding are skipped.
                        if (BootStrapperAvailable)
                        {
                            mInstaller.OnInstallToProgramFiles += WiXInstaller.InstallToProgramFiles;
                            mInstaller.OnUninstallProgramFiles += WiXInstaller.UninstallProgramFiles;

                            // WixBundleOriginalSource is the path of the launched bundle; for
                            // example "C:\dl\Setup.exe" gives the name "Setup".
                            mInstaller.InstallerName = GetInstallerName();

                            // The engine's overall percentage is passed to the manager as
                            // program-file progress, and each engine message is logged as an
                            // information event.
                            WiXInstaller.Progress += (sender, args) =>
                            {
                                mInstaller.OnProgramFilesProgress(args.OverallPercentage);
                            };

                            WiXInstaller.MessageAdded += (sender, args) =>
                            {
                                mInstaller.MessageLog.LogEvent(args.Message, EventTypeEnum.Information);
                            };
                        }
                    }

                    return mInstaller;
                }
            }
        }


        /// <summary>
        /// Gets the name of the installer.
        /// </summary>
        private string GetInstallerName()
        {
            return Path.GetFileNameWithoutExtension(Engine.StringVariables["WixBundleOriginalSource"]);
        }


        /// <summary>
        /// Indicates whether instance of BootStrapper is available.
        /// </summary>
        private bool BootStrapperAvailable => Engine != null;


        /// <summary>
        /// Indicates if the program files are already prepared.
        /// </summary>
        public bool ProgramFilesInstalled => Profile.SetupInfo.ProgramFilesInstalled;


        /// <summary>
        /// Set by Installer_OnActionComplete once any install or uninstall action finishes;
        /// RemoveInvalidBundleRecord uses it to tell a started run from an abandoned one.
        /// </summary>
        private bool InstallationStarted { get; set; }


        private InstallerWindowViewModel ViewModel
        {
            get
            {
                // Reading this first also creates Profile and the wired Installer, since the view
                // model is built from both.
                return mViewModel ?? (mViewModel = new InstallerWindowViewModel(Profile, Installer, BootStrapperAvailable));
            }
        }


        private InstallerWindow View
        {
            get
            {
                // The RequestClose handler is attached only when the window is first built, so
                // closing from the view model closes this same static window.
                if (mView == null)
                {
                    mView = new InstallerWindow(ViewModel);
                    ViewModel.RequestClose += (c, d) =>
                    {
                        mView.Close();
                    };
                }
                return mView;
            }
        }


        /// <summary>
        /// Starts bundle.
        /// </summary>
        /// <param name="arguments">Cmd line arguments</param>
        public void Run(string[] arguments)
        {
            // Handlers are attached before Detect so detection results reach the manager and the
            // profile; the chained assignment stores the detected state in both.
            WiXInstaller.ProgramFilesDetected += (sender, e) => Installer.ProgramFilesUpToDate = Profile.SetupInfo.ProgramFilesInstalled = e.Installed;
            WiXInstaller.DifferentBundleVersionDetected += (sender, e) => Installer.IsBundleOfDifferentVersionAlreadyInstalled = true;

            WiXInstaller.Detect();

            // Resource strings are read through ResHelper on the console and UI paths, so a
            // default helper is installed if none is set yet.
            CMSApplication.PreInit();

            if (ResHelper.CurrentResHelper == null)
            {
                ResHelper.CurrentResHelper = new ResHelper();
            }

            // Any non-empty argument list selects the console path, whatever display level the
            // engine was started with.
            if (IsSilent(arguments))
            {
                LaunchConsole(arguments);
            }
            else if ((Command.Display == Display.Full) || (Command.Display == Display.Passive) || !BootStrapperAvailable)
            {
                try
                {
                    // A failure while the wizard runs shows the error box and exits with
                    // ERROR_CODE.
                    LaunchUI();
                }
                catch (Exception ex)
                {
                    DisplayErrorMessage(ex);
                    ShutdownApplication(true);
                }
            }
            else if ((Command.Display != Display.Embedded) || (Command.Action != LaunchAction.Uninstall))
            {
                // Any other display level shuts down without showing the UI. An embedded
                // uninstall is planned after detection and quits when applied (see WiXInstaller).
                ShutdownApplication(false);
            }
        }

        /// <summary>
        /// Displays error message dialog if application does not have silent arguments.
        /// </summary>
        /// <param name="exception">Exception which is being displayed.</param>
        /// <param name="arguments">Command line arguments.</param>
        public void DisplayErrorMessage(Exception exception, string[] arguments)
        {
            // There is no need to display MessageBox in silent mode
            if (IsSilent(arguments))
            {
                // The console path reports its own errors, so no message box is shown there.
                return;
            }

            DisplayErrorMessage(exception);
        }


        /// <summary>
        /// Determines if the command line contains arguments for silent installation.
        /// </summary>
        /// <param name="arguments">Cmd line arguments</param>
        public bool IsSilent(string[] arguments)
        {
            // Null or empty means interactive; a single argument of any value is enough to mean
            // silent.
            return (arguments != null) && (arguments.Length > 0);
        }


        /// <summary>
        /// Attaches the application to the console of the process which started the bundle.
        /// </summary>
        public void AttachConsole()
        {
            // Stays -1 when there is no engine or the lookup below fails, and is passed to
            // ConsoleHelper in that form.
            int parentProcessId = -1;

            if (BootStrapperAvailable)
            {
                // The splash screen is closed before output goes to the console.
                Engine.CloseSplashScreen();

                try
                {
                    // Uses the Id of the parent's parent as returned by the Parent extension, the
                    // process that started the bundle.
                    parentProcessId = Process.GetCurrentProcess().Parent().Parent().Id;
                }
                catch (Exception ex)
                {
                    // The lookup failure is written to the Application event log, creating the
                    // source first if it does not exist; the console is then attached with -1.
                    if (!EventLog.SourceExists(EVENT_LOG_SOURCE))
                    {
                        EventLog.CreateEventSource(EVENT_LOG_SOURCE, EVENT_LOG_NAME);
                    }

                    using (var eventLog = new EventLog(EVENT_LOG_NAME, ".", EVENT_LOG_SOURCE))
                    {
                        eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                    }
                }
            }

            ConsoleHelper.AttachToConsole(parentProcessId);
        }


        /// <summary>
        /// Starts bundle with the command line arguments of the engine.
        /// </summary>
        protected override void Run()
        {
            // Engine entry point; forwards the engine's command-line arguments to the public Run
            // overload.
            Run(Command.GetCommandLineArgs());
        }


        /// <summary>
        /// Displays error message on MessageBox.
        /// </summary>
        /// <param name="exception">Exception whose message will be displayed.</param>
        private static void DisplayErrorMessage(Exception exception)
        {
            // The text is followed by a blank line and the logged form of the exception.
            MessageBox.Show(
                "Unexpected error occurred. Please make screenshot of this error and submit it as a bug at https://support.example/submit-a-question. Application will now shut down." + Environment.NewLine + Environment.NewLine + LogHelper.GetExceptionLogMessage(exception),
                ERROR_MESSAGEBOX_CAPTION,
                MessageBoxButton.OK,
                MessageBoxImage.Hand);
        }


        private void LaunchConsole(string[] arguments)
        {
            // Attaching first lets validation messages and installer output reach the caller's
            // console.
            AttachConsole();

            var silentInstallCmdLine = new SilentInstallCmdLine();
            // A failed validation marks the run as failed, but the action chosen by the command
            // line is still examined below.
            errorOccured = !silentInstallCmdLine.Validate(arguments);

            // Installer messages go to the command-line object's log from here on.
            Installer.MessageLog = silentInstallCmdLine.MessageLog;

            if (silentInstallCmdLine.Action == SilentInstallActionEnum.Uninstall)
            {
                // For uninstall a validation failure is reported as program files not found.
                if (errorOccured)
                {
                    silentInstallCmdLine.MessageLog.LogEvent(ResHelper.GetString(@"uninstall.programfilesnotfound"), EventTypeEnum.Error);
                }
                else
                {
                    // The uninstall runs asynchronously with no web projects; the thread polls
                    // IsBusy every 500 ms until it ends, and Installer_OnActionComplete ORs any
                    // failure into errorOccured.
                    Installer.PerformUninstallAsync(Enumerable.Empty<WebProjectItem>(), true);
                    while (Installer.IsBusy)
                    {
                        Thread.Sleep(500);
                    }
                }
            }

            if (silentInstallCmdLine.Action == SilentInstallActionEnum.Install)
            {
                // Set by the detection handler in Run; a different installed version stops a
                // silent install with an explanation on the console.
                if (Installer.IsBundleOfDifferentVersionAlreadyInstalled)
                {
                    Console.WriteLine();
                    Console.WriteLine(ResHelper.GetString(@"stephome.differentversionalreadyinstalled.title"));
                    Console.WriteLine(ResHelper.GetString(@"stephome.differentversionalreadyinstalled", InstallationConfiguration.VersionedProductName));
                    Console.WriteLine(ResHelper.GetString(@"stephome.differentversionalreadyinstalled.cliuninstall"));

                    errorOccured = true;
                }

                if (!errorOccured)
                {
                    var profile = silentInstallCmdLine.Profile;
                    // The manager now uses the command-line profile, while ProgramFilesInstalled
                    // below still reads the profile held by this class, which detection updated.
                    Installer.Profile = silentInstallCmdLine.Profile;
                    if (BootStrapperAvailable && !profile.SetupInfo.ModifyInstallation)
                    {
                        // Overwriting is allowed only for a fresh program-files install with
                        // DeleteExisting set to Yes; if program files are already installed it is
                        // false whatever that setting is.
                        bool overwriteExisting = !ProgramFilesInstalled && (profile.SetupInfo.DeleteExisting == DeleteExistingEnum.Yes);

                        string errorDetail = FileSystemHelper.ValidateDirectoryPath(profile.SetupInfo.ProgramFilesPath, false, true, overwriteExisting, SilentInfo.IgnoredInstallationDirectoryEntries);
                        // A non-empty result is an error description; the path is appended, the
                        // error is logged, notification emails are sent with it, and the run is
                        // marked failed.
                        if (!string.IsNullOrEmpty(errorDetail))
                        {
                            errorDetail += Environment.NewLine + profile.SetupInfo.ProgramFilesPath;
                            silentInstallCmdLine.MessageLog.LogEvent(errorDetail, EventTypeEnum.Error);
                            profile.SendNotificationEmails(false, errorDetail);
                            errorOccured = true;
                        }
                    }

                    if (!errorOccured)
                    {
                        // CmdLine.Run returns true on success, so this local is true when it
                        // reported failure and is ORed into the error flag.
                        bool programFilesInstalled = !new CmdLine(Installer).Run();
                        errorOccured |= programFilesInstalled;
                    }
                }
            }

            // The console is released before the engine is told to quit.
            ConsoleHelper.FreeConsole();

            // Only the install action removes an abandoned bundle record; uninstall and other
            // actions pass false.
            ShutdownApplication(errorOccured, silentInstallCmdLine.Action == SilentInstallActionEnum.Install);
        }


        private void LaunchUI()
        {
            string imageUri = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Trim('\\') + "\\";
            string tmpDir = Path.GetTempPath() + Guid.NewGuid();

            if (BootStrapperAvailable)
            {
                Engine.Log(LogLevel.Verbose, "Running the WPF Installer.");
            }

            // The launch action picks the first wizard page, for example Modify opens the Modify
            // step and Install opens Welcome.
            ViewModel.CurrentStep = GetStepForAction(Command.Action);

            if (BootStrapperAvailable)
            {
                Engine.Log(LogLevel.Verbose, "Creating a UI.");
                // Waits for the window to load before closing the splash screen.
                View.Loaded += (sender, e) =>
                {
                    Engine.CloseSplashScreen();
                };
            }

            View.Show();

            // Blocks this thread processing window messages until the dispatcher is shut down; the
            // cleanup and shutdown below run only after that.
            Dispatcher.Run();

            // A GUID-named folder under the temp path is deleted recursively if it exists when the
            // UI ends.
            var tmpDirInfo = new DirectoryInfo(tmpDir);
            if (tmpDirInfo.Exists)
            {
                tmpDirInfo.Delete(true);
            }

            ShutdownApplication(errorOccured);
        }


        private StepEnum GetStepForAction(LaunchAction action)
        {
            switch (action)
            {
                case LaunchAction.Uninstall:
                    return StepEnum.Uninstall;

                case LaunchAction.Modify:
                    return StepEnum.Modify;

                // Install and any other action start at the Welcome step.
                default:
                    return StepEnum.Welcome;
            }
        }


        private void ShutdownApplication(bool errorOccurred = false, bool removeInvalidBundleRecord = true)
        {
            // The record cleanup runs before Quit, while the engine is still usable.
            if (removeInvalidBundleRecord)
            {
                RemoveInvalidBundleRecord();
            }

            // ERROR_CODE (1) on failure, 0 on success.
            int exitCode = errorOccurred ? ERROR_CODE : 0;

            if (BootStrapperAvailable)
            {
                Engine.Quit(exitCode);
            }
            else
            {
                // Without an engine the code is the process's exit code, which the host hands on
                Environment.ExitCode = exitCode;
            }


            // The WPF application is shut down with the same code only when an Application object
            // exists.
            if (Application.Current != null)
            {
                Application.Current.Shutdown(exitCode);
            }
        }


        /// <summary>
        /// Performs the cleanup, must be called after the Quit() method to remove invalid bundle records.
        /// </summary>
        private void RemoveInvalidBundleRecord()
        {
            // Runs only with an engine, when no install or uninstall action has completed and
            // program files are not installed; then the program files registered by the bundle are
            // uninstalled.
            if (BootStrapperAvailable && !InstallationStarted && !ProgramFilesInstalled)
            {
                // Bundle was incorrectly cancelled on Prerequisites page
                WiXInstaller.UninstallProgramFiles(this, new ProgramFilesInstallationEventArgs());
            }
        }


        private void Installer_OnActionComplete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Any completed action, successful or not, counts as started for
            // RemoveInvalidBundleRecord.
            InstallationStarted = true;

            // An exception in the worker means failure; a cancelled run without an exception does
            // not, and otherwise the result is cast to ErrorStatus and anything other than Success
            // fails.
            bool installationFailed = e.Error != null;
            if (!installationFailed && !e.Cancelled)
            {
                installationFailed = (global::Installer.ErrorStatus) e.Result != global::Installer.ErrorStatus.Success;
            }

            // ORed so a later success never clears an earlier failure.
            errorOccured |= installationFailed;
        }
    }
}
