using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;

using CMS.WinServiceEngine;

namespace WinAppFoundation
{
    /// <summary>
    /// Finds, stops and starts the processes and Windows services that run from a folder.
    /// </summary>
    public class ProcessHelper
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
        public ProcessHelper(IMessageLog log)
        {
            MessageLog = log;
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the processes whose executable lies in the folder, and the running Windows services of the given names.
        /// </summary>
        /// <param name="path">Folder</param>
        /// <param name="services">Services of the folder (the values are the service names), or null</param>
        public List<ProcessEntry> GetProcesses(string path, Dictionary<string, string> services)
        {
            string folder = Path.GetFullPath(path).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            List<ProcessEntry> entries = new List<ProcessEntry>();

            foreach (Process process in Process.GetProcesses())
            {
                string fileName = null;
                try
                {
                    fileName = process.MainModule?.FileName;
                }
                catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is NotSupportedException)
                {
                    // Processes of other users cannot be inspected
                }

                if ((fileName != null) && fileName.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                {
                    entries.Add(new ProcessEntry { Id = process.Id, ProcessName = process.ProcessName, FileName = fileName, Arguments = String.Empty });
                }
            }

            foreach (string serviceName in services?.Values ?? Enumerable.Empty<string>())
            {
                // Queried through the service control command, as the rest of the program does
                WinServiceInfo service = ServiceManager.GetService(serviceName);
                if ((service != null) && (service.Status == ServiceControllerStatus.Running))
                {
                    entries.Add(new ProcessEntry { ProcessName = service.ServiceName, IsService = true, ServiceName = service.ServiceName });
                }
            }

            return entries;
        }


        /// <summary>
        /// Stops the service or kills the process.
        /// </summary>
        /// <param name="entry">Process or service</param>
        /// <param name="waitForExit">Whether to wait until it has ended</param>
        /// <returns>True if it was stopped</returns>
        public bool KillProcess(ProcessEntry entry, bool waitForExit)
        {
            try
            {
                if (entry.IsService)
                {
                    // The stop command returns once the service has stopped
                    ServiceManager.StopService(entry.ServiceName);
                }
                else
                {
                    using (Process process = Process.GetProcessById(entry.Id))
                    {
                        process.Kill();
                        if (waitForExit)
                        {
                            process.WaitForExit();
                        }
                    }
                }

                MessageLog?.LogEvent("Stopped '" + entry.ProcessName + "'.", EventTypeEnum.Details);
                return true;
            }
            catch (Exception ex)
            {
                MessageLog?.LogError("Could not stop '" + entry.ProcessName + "'.", ex, EventTypeEnum.Warning);
                return false;
            }
        }


        /// <summary>
        /// Stops the services and kills the processes.
        /// </summary>
        /// <param name="entries">Processes and services</param>
        /// <param name="waitForExit">Whether to wait until each has ended</param>
        /// <returns>True if all were stopped</returns>
        public bool KillProcesses(IEnumerable<ProcessEntry> entries, bool waitForExit)
        {
            bool result = true;
            foreach (ProcessEntry entry in entries)
            {
                result &= KillProcess(entry, waitForExit);
            }

            return result;
        }


        /// <summary>
        /// Starts the service, or the process again with its arguments.
        /// </summary>
        /// <param name="entry">Process or service</param>
        public void StartProcess(ProcessEntry entry)
        {
            if (entry.IsService)
            {
                ServiceManager.StartService(entry.ServiceName);
            }
            else
            {
                Process.Start(new ProcessStartInfo(entry.FileName, entry.Arguments) { UseShellExecute = false }).Dispose();
            }
        }


        /// <summary>
        /// Removes the Windows service (sc delete).
        /// </summary>
        /// <param name="serviceName">Name of the service</param>
        /// <returns>True if the service was removed</returns>
        public bool UninstallService(string serviceName)
        {
            using (Process process = Process.Start(new ProcessStartInfo("sc", "delete \"" + serviceName + "\"") { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                MessageLog?.LogEvent("Service '" + serviceName + "' removal ended with code " + process.ExitCode + ".", EventTypeEnum.Details);
                return process.ExitCode == 0;
            }
        }

        #endregion
    }
}
