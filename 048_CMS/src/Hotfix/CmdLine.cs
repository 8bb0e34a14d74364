using System;
using System.ComponentModel;
using System.IO;

using InstallationHelper;
using UpgradeHelper;
using WinAppFoundation;

namespace Hotfix
{
    /// <summary>
    /// Parses the command line.
    /// </summary>
    public class CmdLine
    {
        #region "Variables"

        // Installer
        private HotfixInstaller install = null;

        private string virtualDir = null;

        #endregion


        #region "Public methods"
        
        /// <summary>
        /// Parses the command line. Returns the exit code: 0, or 1 when the package could not be applied.
        /// </summary>
        /// <param name="args">Command arguments</param>
        public int Run(string[] args, string pathToExe)
        {
            if (Parse(args))
            {
                // Installer files are read from a Files folder beside the executable, e.g. the
                // folder of Hotfix.exe plus "\Files".
                this.install = new HotfixInstaller(Path.GetDirectoryName(pathToExe) + "\\Files", new InstallationPathProvider());
                if (this.virtualDir != null)
                {
                    return ApplyHotfix() ? 0 : 1;
                }
            }

            return 0;
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Parses the command line arguments.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        private bool Parse(string[] args)
        {
            foreach (string cmd in args)
            {
                // Lower-casing makes the help switches case-insensitive, so "-H" and "/?" both
                // show help.
                switch (cmd.ToLower())
                {
                    case "help":
                    case "h":
                    case "-?":
                    case "-help":
                    case "-h":
                    case "/?":
                    case "/h":
                        PrintHelp();
                        // A help switch stops parsing at once. No installer is created, even if a
                        // path came before it.
                        return false;

                    default:
                        // Only the first non-help argument is kept as the path; later ones are
                        // ignored.
                        if (this.virtualDir == null)
                        {
                            this.virtualDir = cmd;
                        }
                        break;
                }
            }

            return true;
        }


        /// <summary>
        /// Applies the package to the web project in the virtual directory: validates the target, takes the application offline,
        /// applies the package items the target can take and brings the application online. The log goes to the console.
        /// Returns false when the target is refused, the run is cancelled or an error is logged.
        /// </summary>
        private bool ApplyHotfix()
        {
            ValidationResult result = HotfixHelper.ValidateTargetPath(this.virtualDir, "Hotfix", null);
            if (result != null)
            {
                Console.WriteLine(result.Message);
                return false;
            }

            bool failed = false;

            var log = new BaseMessageLog(null);
            log.LogMessages.CollectionChanged += (sender, e) =>
            {
                foreach (LogItem item in e.NewItems)
                {
                    failed |= (item.Type == EventTypeEnum.Error);
                    if (item.Type != EventTypeEnum.Silent)
                    {
                        Console.WriteLine(item.Message);
                    }
                }
            };

            this.install.WebProjectInfo = new WebProjectInfo(this.virtualDir);
            this.install.MessageLog = log;

            // A file that stays locked stops the run instead of waiting for the user
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.ProgressChanged += (sender, e) =>
            {
                if (e.UserState is Exception)
                {
                    Console.WriteLine(((Exception)e.UserState).Message);
                    worker.CancelAsync();
                    this.install.ExceptionResolved.Set();
                }
            };

            HotFixItemsEnum items = HotfixHelper.GetAvailableItems(this.install.SourcePath) & HotfixHelper.GetInstallableItems(this.virtualDir);

            var work = new DoWorkEventArgs(null);
            this.install.StopApplication();
            this.install.ApplyUpgrade(items, worker, work);
            this.install.StartApplication();

            foreach (string file in this.install.ModifiedFiles)
            {
                Console.WriteLine(file);
            }

            return !failed && !work.Cancel && this.install.Success;
        }


        /// <summary>
        /// Prints the help.
        /// </summary>
        private void PrintHelp()
        {
            string[] tmpGuide =
            {
                "Hotfix.exe <path>",
                "",
                "Parameters: ",
                " <path>  Path to virtual directory"
            };

            foreach (string s in tmpGuide)
            {
                Console.WriteLine(s);
            }
        }

        #endregion
    }
}
