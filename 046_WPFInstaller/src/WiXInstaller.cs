/*
 * Wraps a WiX bootstrapper application and subscribes to its detect, plan, apply, MSI message,
 * error and progress events, turning them into UI progress and log lines. Install and uninstall
 * take the calling BackgroundWorker as sender, set the launch action and call Plan, then poll
 * until InstallationInProgress is cleared. AfterPlan starts Apply when the plan succeeds, and
 * AfterApply records whether the program is installed and releases the waiting caller. The
 * progress, message, error and apply callbacks answer Cancel once cancellation is pending, so a
 * cancel request stops the run at its next callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using InstallationHelper;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using WPFFramework;

using ErrorEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs;

namespace WPFInstaller
{
    /// <summary>
    ///     <see cref="WiXInstaller" /> class wraps the WiX bootstrapper and adds User Interface functionality
    /// </summary>
    public class WiXInstaller
    {
        #region "Constants"

        /// <summary>
        /// Position of the directory field in ActionData. Only messages with more than eight fields
        /// are treated as file listings.
        /// </summary>
        private const int DIRECTORY_DATA_INDEX = 8;
        /// <summary>
        /// Position of the action description in ActionStart data; position 0 holds the action
        /// name.
        /// </summary>
        private const int ACTION_DATA_INDEX = 1;

        /// <summary>
        /// For these two actions, the ActionStart description is joined with the next ActionData
        /// text instead of getting a trailing ellipsis.
        /// </summary>
        private const string MSI_ACTION_GENERATE_SCRIPT = "GenerateScript";
        private const string MSI_ACTION_ROLLBACK = "Rollback";

        /// <summary>
        /// Engine string variable that InstallToProgramFiles sets to the chosen folder before
        /// planning.
        /// </summary>
        private const string MSI_PROPERTY_INSTALL_FOLDER = "InstallFolder";

        #endregion


        #region "Types"

        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<MessageEventArgs> MessageAdded;
        public event EventHandler<DetectBeginEventArgs> ProgramFilesDetected;
        public event EventHandler<DetectRelatedBundleEventArgs> DifferentBundleVersionDetected;

        #endregion


        #region "Properties"

        /// <summary>
        /// Set before Plan and cleared only by a failed AfterPlan or by AfterApply.
        /// WaitForCompletion polls it, so the calling thread stays blocked until one of those
        /// callbacks runs.
        /// </summary>
        private bool InstallationInProgress
        {
            get;
            set;
        }

        /// <summary>
        /// Seeded by detection and updated by a successful apply. InstallToProgramFiles does
        /// nothing while it is true.
        /// </summary>
        private bool Installed
        {
            get;
            set;
        }


        private BootstrapperApplication Application
        {
            get;
        }


        /// <summary>
        /// False when no application was given.
        /// </summary>
        private bool IsEmbedded => Application?.Command.Display == Display.Embedded;


        /// <summary>
        /// The worker passed as sender to the last install or uninstall. Its CancellationPending is
        /// the cancel signal whenever no explicit value has been set.
        /// </summary>
        private BackgroundWorker CurrentWorker
        {
            get;
            set;
        }


        private LaunchAction CurrentAction
        {
            get;
            set;
        }


        /// <summary>
        /// Latest overall percentages of the cache-acquire and execute phases, combined by
        /// RecalculateProgress.
        /// </summary>
        private int CacheProgress
        {
            get;
            set;
        }


        private int ExecuteProgress
        {
            get;
            set;
        }


        private string InstallDirectory
        {
            get;
            set;
        }


        /// <summary>
        /// Explicit cancel value. While it is null, cancellation follows the current worker. Once
        /// set, it wins over the worker, so setting false hides a cancelled worker.
        /// </summary>
        private bool? mCancellationPending;


        public bool CancellationPending
        {
            get
            {
                if (mCancellationPending != null)
                {
                    return (bool)mCancellationPending;
                }
                // With no override and a sender that was not a BackgroundWorker, nothing is ever
                // pending.
                return ((CurrentWorker != null) && CurrentWorker.CancellationPending);
            }
            set
            {
                mCancellationPending = value;
            }
        }

        #endregion


        public WiXInstaller(BootstrapperApplication application)
        {
            Application = application;

            // Handlers are attached only when an engine exists. Without one the object stays
            // inert, and Detect, install and uninstall do nothing.
            if ((Application != null) && (Application.Engine != null))
            {
                Application.DetectBegin += BeforeDetect;
                Application.DetectRelatedBundle += DetectedRelatedBundle;
                Application.DetectComplete += AfterDetect;

                Application.PlanRelatedBundle += OnPlanRelatedBundle;
                Application.PlanComplete += AfterPlan;

                Application.ExecuteMsiMessage += OnExecuteMsiMessage;

                Application.Error += OnError;

                Application.ApplyComplete += AfterApply;

                Application.CacheAcquireProgress += OnCacheProgress;
                Application.Progress += OnProgress;
                Application.ResolveSource += OnResolveSource;
                Application.ExecuteProgress += OnExecuteProgress;
            }
        }


        public void Detect()
        {
            if ((Application != null) && (Application.Engine != null))
            {
                Application.Engine.Detect();
            }
        }


        /// <summary>
        /// Empties the directory set so a new run lists its files afresh, stores the folder in the
        /// InstallFolder variable, plans an install and blocks until apply finishes or the plan
        /// fails. e.Success then reports whether the program ended up installed. When it is already
        /// installed, nothing runs and e.Success is left untouched.
        /// </summary>
        public void InstallToProgramFiles(object sender, ProgramFilesInstallationEventArgs e)
        {
            directories.Clear();
            CurrentWorker = sender as BackgroundWorker;

            if ((Application != null) && (Application.Engine != null) && !Installed)
            {
                CurrentAction = LaunchAction.Install;

                InstallationInProgress = true;
                InstallDirectory = e.InstallDirectory;

                Application.Engine.StringVariables[MSI_PROPERTY_INSTALL_FOLDER] = InstallDirectory;

                Application.Engine.Plan(CurrentAction);

                WaitForCompletion();

                e.Success = Installed;
            }
        }


        /// <summary>
        /// Follows the install flow with the uninstall action, and success means Installed ended
        /// false. It does not check Installed first or empty the directory set.
        /// </summary>
        public void UninstallProgramFiles(object sender, ProgramFilesInstallationEventArgs e)
        {
            CurrentWorker = sender as BackgroundWorker;

            if ((Application != null) && (Application.Engine != null))
            {
                CurrentAction = LaunchAction.Uninstall;

                InstallationInProgress = true;

                Application.Engine.Plan(CurrentAction);

                WaitForCompletion();

                e.Success = !Installed;
            }
        }


        /// <summary>
        /// Polls every 250 ms on the calling thread until AfterPlan or AfterApply clears the flag.
        /// </summary>
        private void WaitForCompletion()
        {
            while (InstallationInProgress)
            {
                Thread.Sleep(250);
            }
        }


        /// <summary>
        /// Stores the installed state before listeners are told, so their handlers see the current
        /// value.
        /// </summary>
        private void BeforeDetect(object sender, DetectBeginEventArgs e)
        {
            Installed = e.Installed;

            ProgramFilesDetected?.Invoke(this, e);
        }


        /// <summary>
        /// A related bundle whose version differs from this bundle's WixBundleVersion is logged and
        /// raised to listeners; equal versions are ignored.
        /// </summary>
        private void DetectedRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            var currentVersion = Application.Engine.VersionVariables["WixBundleVersion"];

            if (e.Version != currentVersion)
            {
                Application.Engine.Log(LogLevel.Verbose, $"Kentico Xperience of different version ({e.Version}) than this installer ({currentVersion}) is installed on this computer");

                DifferentBundleVersionDetected?.Invoke(this, e);
            }
        }


        /// <summary>
        /// In embedded mode, an uninstall command plans the uninstall right after detection,
        /// without going through the UI.
        /// </summary>
        private void AfterDetect(object sender, DetectCompleteEventArgs e)
        {
            if (IsEmbedded)
            {
                if (Application.Command.Action == LaunchAction.Uninstall)
                {
                    Application.Engine.Plan(LaunchAction.Uninstall);
                }
            }
        }


        /// <summary>
        /// Outside embedded mode, every related bundle is requested absent in the plan.
        /// </summary>
        private void OnPlanRelatedBundle(object sender, PlanRelatedBundleEventArgs e)
        {
            if (!IsEmbedded)
            {
                e.State = RequestState.ForceAbsent;
            }
        }


        /// <summary>
        /// A non-negative status, an HRESULT success, goes straight to Apply with no parent window
        /// handle. A failed plan is logged and releases the waiting caller, leaving Installed
        /// unchanged.
        /// </summary>
        private void AfterPlan(object sender, PlanCompleteEventArgs e)
        {
            if (e.Status >= 0)
            {
                Application.Engine.Apply(IntPtr.Zero);
            }
            else
            {
                Application.Engine.Log(LogLevel.Error, "Installation plan failed: " + e.Status);

                InstallationInProgress = false;
            }
        }


        /// <summary>
        /// Turns raw MSI messages into short UI lines, then answers the engine with Cancel or Ok. A
        /// line equal to the previous one is dropped. A line held for aggregation is only
        /// remembered, so the next ActionData text can be appended to it.
        /// </summary>
        private void OnExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            Application.Engine.Log(LogLevel.Verbose, e.Message);

            string message = null;

            switch (e.MessageType)
            {
                case InstallMessage.ActionStart:
                {
                    // Needs at least two data fields and a non-empty description; otherwise this
                    // message adds no line.
                    if ((e.Data != null) && (e.Data.Count > 1) && !String.IsNullOrEmpty(e.Data[ACTION_DATA_INDEX]))
                    {
                        message = e.Data[ACTION_DATA_INDEX];

                        var action = e.Data[0];

                        // Other actions show their description D as D followed by "...".
                        if ((action == MSI_ACTION_GENERATE_SCRIPT) || (action == MSI_ACTION_ROLLBACK))
                        {
                            aggregateMessage = true;
                        }
                        else
                        {
                            message += "...";
                        }
                    }
                    break;
                }
                case InstallMessage.ActionData:
                {
                    if ((e.Data != null) && e.Data.Any())
                    {
                        // Example: ActionStart for Rollback with description R is stored but not
                        // raised; the following ActionData X then yields the single line "R X" and
                        // ends aggregation.
                        if (aggregateMessage)
                        {
                            message = string.Concat(previousMessage, " ", e.Data[0]);
                            aggregateMessage = false;
                        }
                        else
                        {
                            // File listing: directories under the install folder are shown
                            // relative to it, and a header naming the folder is raised once before
                            // each unbroken run of such entries.
                            if (e.Data.Count > DIRECTORY_DATA_INDEX)
                            {
                                string dir = e.Data[DIRECTORY_DATA_INDEX];

                                if ((InstallDirectory != null) && dir.StartsWith(InstallDirectory, StringComparison.OrdinalIgnoreCase))
                                {
                                    dir = dir.Substring(InstallDirectory.Length);

                                    if (!groupDirectoryListed)
                                    {
                                        groupDirectoryListed = true;
                                        MessageAdded?.Invoke(this, new MessageEventArgs(AbstractWPFResHelper.GetString("install.filesdirectory", InstallDirectory)));
                                    }
                                }
                                else
                                {
                                    // A directory outside the install folder resets the header
                                    // flag, so the header is raised again for the next entry
                                    // inside it.
                                    groupDirectoryListed = false;
                                }

                                // HashSet.Add returns false for a directory already shown, so each
                                // one appears once per install. For example, with install folder
                                // C:\App and field C:\App\bin\, the remainder \bin\ is trimmed and
                                // shown as "    bin".
                                if (directories.Add(dir))
                                {
                                    message = "    " + dir.Trim(Path.DirectorySeparatorChar);
                                }
                            }
                        }
                    }
                    break;
                }

                // These message types pass the engine's text through unchanged; any other type
                // yields no line.
                case InstallMessage.FatalExit:
                case InstallMessage.Error:
                case InstallMessage.Warning:
                case InstallMessage.Info:
                case InstallMessage.FilesInUse:
                case InstallMessage.OutOfDiskSpace:
                case InstallMessage.Initialize:
                case InstallMessage.Terminate:
                case InstallMessage.RMFilesInUse:
                {
                    message = e.Message;
                    break;
                }
            }

            // Lines are raised only while a listener is attached. previousMessage is updated even
            // while a line is held for aggregation.
            if ((MessageAdded != null) && !String.IsNullOrEmpty(message) && (message != previousMessage))
            {
                previousMessage = message;

                if (!aggregateMessage)
                {
                    MessageAdded(this, new MessageEventArgs(message));
                }
            }

            // Returning Cancel here is how a pending cancellation reaches the running MSI.
            e.Result = CancellationPending ? Result.Cancel : Result.Ok;
        }


        /// <summary>
        /// State kept between MSI message callbacks. The directory set is emptied only when an
        /// install starts.
        /// </summary>
        private string previousMessage;
        private bool aggregateMessage;
        private bool groupDirectoryListed;

        private readonly HashSet<string> directories = new HashSet<string>();


        /// <summary>
        /// Errors are logged and shown but not retried; the engine gets Cancel once cancellation is
        /// pending, and Ok otherwise.
        /// </summary>
        private void OnError(object sender, ErrorEventArgs e)
        {
            Application.Engine.Log(LogLevel.Error, e.ErrorMessage);

            MessageAdded?.Invoke(this, new MessageEventArgs(e.ErrorMessage));

            e.Result = CancellationPending ? Result.Cancel : Result.Ok;
        }


        /// <summary>
        /// Installed changes only after a successful, uncancelled apply: true after install, false
        /// after uninstall. The progress flag is cleared in every case so the waiting caller
        /// returns, and an embedded run tells the engine to quit with the apply status.
        /// </summary>
        private void AfterApply(object sender, ApplyCompleteEventArgs e)
        {
            if (!CancellationPending && (e.Status >= 0))
            {
                Installed = CurrentAction != LaunchAction.Uninstall;
            }

            InstallationInProgress = false;

            if (IsEmbedded)
            {
                Application.Engine.Quit(e.Status);
            }

            e.Result = CancellationPending ? Result.Cancel : Result.Ok;
        }


        private void OnProgress(object sender, ProgressEventArgs e)
        {
            e.Result = CancellationPending ? Result.Cancel : Result.Ok;
        }


        /// <summary>
        /// Each time a package or container source cannot be found, points it at the bundle's
        /// original source location and asks the engine to retry. There is no retry limit and no
        /// cancellation check.
        /// </summary>
        private void OnResolveSource(object sender, ResolveSourceEventArgs e)
        {
            var localSource = Application.Engine.StringVariables["WixBundleOriginalSource"];

            Application.Engine.Log(LogLevel.Verbose, "Setting local source for " + e.PackageOrContainerId + " to '" + localSource + "' (WixBundleOriginalSource)");
            Application.Engine.SetLocalSource(e.PackageOrContainerId, e.PayloadId, localSource);

            Application.Engine.Log(LogLevel.Verbose, "Retry to resolve source for " + e.PackageOrContainerId);
            e.Result = Result.Retry;
        }


        /// <summary>
        /// Cache progress is stored and reported only while a listener is attached, with 0 as the
        /// current-package percentage.
        /// </summary>
        private void OnCacheProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            if (Progress != null)
            {
                CacheProgress = e.OverallPercentage;

                Progress(sender, new ProgressEventArgs(0, RecalculateProgress()));
            }

            e.Result = CancellationPending ? Result.Cancel : Result.Ok;
        }


        /// <summary>
        /// Execute progress is stored even without listeners. In embedded mode the same percentages
        /// are also sent through the engine as embedded progress.
        /// </summary>
        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            ExecuteProgress = e.OverallPercentage;

            var overallProgress = RecalculateProgress();

            if (Progress != null)
            {
                Progress(sender, new ProgressEventArgs(e.ProgressPercentage, overallProgress));
            }

            if (IsEmbedded)
            {
                Application.Engine.SendEmbeddedProgress(e.ProgressPercentage, overallProgress);
            }

            e.Result = CancellationPending ? Result.Cancel : Result.Ok;
        }


        /// <summary>
        /// Layout reports caching only and uninstall reports execution only. Other actions weight
        /// caching 10% and execution 90%, and the cast truncates: cache 100 and execute 55 give 10
        /// + 49.5 = 59.5, reported as 59.
        /// </summary>
        private int RecalculateProgress()
        {
            switch (CurrentAction)
            {
                case LaunchAction.Layout:
                    return CacheProgress;

                case LaunchAction.Uninstall:
                    return ExecuteProgress;

                default:
                {
                    const double cachePart = 0.1;
                    const double executePart = 0.9;

                    return (int)((CacheProgress * cachePart) + (ExecuteProgress * executePart));
                }
            }
        }
    }
}
