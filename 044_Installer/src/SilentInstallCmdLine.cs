using System;
using System.Collections.Specialized;
using System.IO;

using InstallationHelper;

using WinAppFoundation;

namespace Installer
{
    /// <summary>
    /// Reads the command line of a silent run: "-s &lt;file&gt;" installs from an XML profile, "-u" uninstalls the program files, "-h" prints the help.
    /// </summary>
    public class SilentInstallCmdLine
    {
        #region "Properties"

        /// <summary>
        /// Action of the run.
        /// </summary>
        public SilentInstallActionEnum Action { get; private set; } = SilentInstallActionEnum.Install;


        /// <summary>
        /// Log of the run; every message is written to the console.
        /// </summary>
        public IMessageLog MessageLog { get; }


        /// <summary>
        /// Profile loaded from the XML file.
        /// </summary>
        public InstallationProfile Profile { get; } = new InstallationProfile(new InstallationPathProvider());

        #endregion


        #region "Methods"

        public SilentInstallCmdLine()
        {
            var log = new BaseMessageLog(null);
            log.LogMessages.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (LogItem item in e.NewItems)
                    {
                        if ((item.Type != EventTypeEnum.Details) && (item.Type != EventTypeEnum.Silent))
                        {
                            Console.WriteLine(item.Message);
                        }
                    }
                }
            };
            MessageLog = log;
        }


        /// <summary>
        /// Reads the arguments and, for an installation, loads the profile.
        /// </summary>
        /// <param name="args">Command-line arguments</param>
        /// <returns>True if the action can run</returns>
        public bool Validate(string[] args)
        {
            string xmlFilePath = null;
            bool fileSpecified = false;
            foreach (string arg in args)
            {
                switch (arg.ToLowerInvariant())
                {
                    case "help":
                    case "h":
                    case "-?":
                    case "-help":
                    case "-h":
                    case "/?":
                    case "/h":
                        PrintHelp();
                        return false;

                    case "-u":
                    case "/u":
                    case "-uninstall":
                    case "/uninstall":
                        Action = SilentInstallActionEnum.Uninstall;
                        break;

                    case "-s":
                    case "/s":
                        fileSpecified = true;
                        break;

                    default:
                        if (fileSpecified)
                        {
                            xmlFilePath = arg;
                            fileSpecified = false;
                        }
                        break;
                }
            }

            if (Action == SilentInstallActionEnum.Uninstall)
            {
                return Profile.SetupInfo.ProgramFilesInstalled || Directory.Exists(Profile.SetupInfo.ProgramFilesPath);
            }

            if (string.IsNullOrEmpty(xmlFilePath) || !File.Exists(xmlFilePath))
            {
                MessageLog.LogEvent(ResHelper.GetString("main.xmlfilemissing", xmlFilePath), EventTypeEnum.Error);
                return false;
            }

            string error = Profile.Deserialize(xmlFilePath);
            if (!string.IsNullOrEmpty(error))
            {
                MessageLog.LogEvent(ResHelper.GetString("main.malformedxml"), EventTypeEnum.Error);
                MessageLog.LogEvent(ResHelper.GetString("main.errormessage") + error, EventTypeEnum.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Prints help for cmd-line arguments.
        /// </summary>
        private static void PrintHelp()
        {
            string[] help = {
                   string.Empty,
                   "Parameters: ",
                   " -s <file>  XML file",
                   " -u         Uninstall" };
            foreach (string row in help)
            {
                Console.WriteLine(row);
            }
        }

        #endregion
    }
}
