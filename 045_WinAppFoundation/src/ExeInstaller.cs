using System.Diagnostics;
using System.Threading;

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


        /// <summary>
        /// Waits until no other installation holds the Windows Installer (its "_MSIExecute" mutex).
        /// </summary>
        /// <param name="timeout">Milliseconds to wait; 0 checks once</param>
        /// <returns>True if the Windows Installer is free</returns>
        public bool WaitForInstallerService(int timeout)
        {
            Mutex mutex;
            if (!Mutex.TryOpenExisting(@"Global\_MSIExecute", out mutex))
            {
                return true;
            }

            using (mutex)
            {
                try
                {
                    if (!mutex.WaitOne(timeout))
                    {
                        return false;
                    }

                    mutex.ReleaseMutex();
                    return true;
                }
                catch (AbandonedMutexException)
                {
                    return true;
                }
            }
        }

        #endregion
    }
}
