using System.Diagnostics;

namespace WinAppFoundation
{
    /// <summary>
    /// Runs an installer executable silently.
    /// </summary>
    public class ExeInstaller
    {
        #region "Properties"

        /// <summary>
        /// Log, or null.
        /// </summary>
        private IMessageLog MessageLog { get; set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="log">Log, or null</param>
        public ExeInstaller(IMessageLog log)
        {
            MessageLog = log;
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Runs the installer with the arguments.
        /// </summary>
        /// <param name="filePath">Path of the installer</param>
        /// <param name="arguments">Arguments</param>
        /// <param name="waitForExit">Whether to wait for the installer; its exit code is then the result</param>
        /// <returns>The installer's exit code as <see cref="MsiErrorEnum"/>; Success when not waiting</returns>
        public MsiErrorEnum Install(string filePath, string arguments, bool waitForExit)
        {
            MessageLog?.LogEvent("Running '" + filePath + " " + arguments + "'.", EventTypeEnum.Details);

            using (Process process = Process.Start(new ProcessStartInfo(filePath, arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                if (!waitForExit)
                {
                    return MsiErrorEnum.Success;
                }

                process.WaitForExit();
                return (MsiErrorEnum)process.ExitCode;
            }
        }

        #endregion
    }
}
