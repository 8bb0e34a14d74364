using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;

using CMS.Base;

namespace CMS.WinServiceEngine
{
    /// <summary>
    /// Installs, uninstalls, starts and stops the Windows services of the web application through the service control commands (sc, net).
    /// </summary>
    public static class ServiceManager
    {
        #region "Public methods"

        /// <summary>
        /// Returns the installed service with its status, or null if no such service is installed.
        /// </summary>
        /// <param name="serviceName">Service name</param>
        public static WinServiceInfo GetService(string serviceName)
        {
            string output;
            if (RunCommand("sc", "query " + Quote(serviceName), out output) != 0)
            {
                return null;
            }

            // The state line reads e.g. "STATE : 4  RUNNING"; its number is the service status
            Match state = Regex.Match(output, @"STATE\s*:\s*(\d+)");

            return new WinServiceInfo
            {
                ServiceName = serviceName,
                Status = state.Success ? (ServiceControllerStatus)Int32.Parse(state.Groups[1].Value) : ServiceControllerStatus.Stopped
            };
        }


        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <param name="serviceName">Service name</param>
        public static void StartService(string serviceName)
        {
            Run("net", "start " + Quote(serviceName));
        }


        /// <summary>
        /// Stops the service.
        /// </summary>
        /// <param name="serviceName">Service name</param>
        public static void StopService(string serviceName)
        {
            Run("net", "stop " + Quote(serviceName));
        }


        /// <summary>
        /// Stops the service and starts it again.
        /// </summary>
        /// <param name="serviceName">Service name</param>
        public static void RestartService(string serviceName)
        {
            StopService(serviceName);
            StartService(serviceName);
        }


        /// <summary>
        /// Installs the service of the definition with the given executable (from the bin folder of the web application), or uninstalls it, stopping it first if it runs.
        /// </summary>
        /// <param name="assemblyName">File name of the service's executable</param>
        /// <param name="install">True to install, false to uninstall</param>
        public static void InstallOrUninstall(string assemblyName, bool install)
        {
            WinServiceItem item = WinServiceHelper.ServicesDefinition.First(s => string.Equals(s.AssemblyName, assemblyName, StringComparison.OrdinalIgnoreCase));
            string serviceName = item.GetServiceName();

            if (install)
            {
                string binPath = Path.Combine(SystemContext.WebApplicationPhysicalPath, "bin", item.AssemblyName);
                Run("sc", "create " + Quote(serviceName) + " binPath= " + Quote(binPath) + " DisplayName= " + Quote(item.GetServiceDisplayName()) + " start= auto");
            }
            else
            {
                WinServiceInfo service = GetService(serviceName);
                if ((service != null) && (service.Status != ServiceControllerStatus.Stopped))
                {
                    StopService(serviceName);
                }
                Run("sc", "delete " + Quote(serviceName));
            }
        }


        /// <summary>
        /// Uninstalls every installed service of the web application's services definition.
        /// </summary>
        public static void UninstallServices()
        {
            foreach (var item in WinServiceHelper.ServicesDefinition)
            {
                if (GetService(item.GetServiceName()) != null)
                {
                    InstallOrUninstall(item.AssemblyName, false);
                }
            }
        }


        /// <summary>
        /// Returns true if a service of the web application's services definition is installed.
        /// </summary>
        public static bool ServicesInstalled()
        {
            return WinServiceHelper.ServicesDefinition.Any(item => GetService(item.GetServiceName()) != null);
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Runs the command and throws an exception with its output if it fails.
        /// </summary>
        private static void Run(string fileName, string arguments)
        {
            string output;
            if (RunCommand(fileName, arguments, out output) != 0)
            {
                throw new Exception(fileName + " " + arguments + ": " + output.Trim());
            }
        }


        /// <summary>
        /// Runs the command hidden, waits for it and returns its exit code.
        /// </summary>
        private static int RunCommand(string fileName, string arguments, out string output)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            using (var process = Process.Start(startInfo))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                return process.ExitCode;
            }
        }


        /// <summary>
        /// Returns the value in quotes, without quotes of its own.
        /// </summary>
        private static string Quote(string value)
        {
            return "\"" + (value ?? String.Empty).Replace("\"", "") + "\"";
        }

        #endregion
    }
}
