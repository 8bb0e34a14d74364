using System;
using System.Diagnostics;
using System.IO;

using WinAppFoundation;

namespace UpgradeHelper
{
    /// <summary>
    /// Builds a solution with the MSBuild of the .NET Framework the project targets and logs its output
    /// </summary>
    public class BuildManager
    {
        #region "Variables"

        private IMessageLog mMessageLog;
        private readonly string mMSBuildPath;

        #endregion


        #region "Properties"

        /// <summary>
        /// Whether only the error lines of the build output are logged
        /// </summary>
        public bool ErrorsOnly
        {
            get;
            set;
        }


        /// <summary>
        /// Whether the MSBuild of the project's framework is installed
        /// </summary>
        public bool CanBuild
        {
            get
            {
                return File.Exists(mMSBuildPath);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates the build manager.
        /// </summary>
        /// <param name="messageLog">Log of the build output</param>
        /// <param name="netVersion">.NET version of the project</param>
        /// <param name="architecture">Architecture of the build tools</param>
        public BuildManager(IMessageLog messageLog, NETVersionEnum netVersion, ArchitectureEnum architecture)
        {
            mMessageLog = messageLog;

            // The x86 tools lie in Framework; .NET 4.x shares the v4.0 folder.
            string frameworkFolder = (netVersion >= NETVersionEnum.Net40) ? "v4.0.30319" : ((netVersion == NETVersionEnum.Net35) ? "v3.5" : "v2.0.50727");
            mMSBuildPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Microsoft.NET", "Framework", frameworkFolder, "MSBuild.exe");
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Sets the log of the build output.
        /// </summary>
        /// <param name="messageLog">Log</param>
        public void SetLog(IMessageLog messageLog)
        {
            mMessageLog = messageLog;
        }


        /// <summary>
        /// Builds the solution and logs the output; returns true if MSBuild succeeded.
        /// </summary>
        /// <param name="solutionPath">Path to the solution file</param>
        public bool Build(string solutionPath)
        {
            var startInfo = new ProcessStartInfo(mMSBuildPath, "\"" + solutionPath + "\" /nologo /verbosity:minimal")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
                WorkingDirectory = Path.GetDirectoryName(solutionPath)
            };

            using (Process process = Process.Start(startInfo))
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    if (line.IndexOf(": error ", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        mMessageLog?.LogEvent(line, EventTypeEnum.Error);
                    }
                    else if (!ErrorsOnly)
                    {
                        mMessageLog?.LogEvent(line, EventTypeEnum.Details);
                    }
                }

                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }

        #endregion
    }
}
