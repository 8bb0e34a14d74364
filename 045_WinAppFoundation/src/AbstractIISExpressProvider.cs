using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace WinAppFoundation
{
    /// <summary>
    /// Base of the providers deploying a web application via IIS Express.
    /// </summary>
    public abstract class AbstractIISExpressProvider
    {
        #region "Properties"

        /// <summary>
        /// Physical path of the web application.
        /// </summary>
        public string PhysicalWebPath { get; protected set; }


        /// <summary>
        /// CLR version of the web application.
        /// </summary>
        public CLRVersionEnum CLRVersion { get; protected set; }


        /// <summary>
        /// Whether IIS Express shows its icon in the system tray.
        /// </summary>
        public bool SysTrayEnabled { get; protected set; }


        /// <summary>
        /// Name of the IIS Express site, or null.
        /// </summary>
        public string SiteName { get; protected set; }


        /// <summary>
        /// Port the site runs on; a free port when none was given.
        /// </summary>
        public int PreferredPort { get; protected set; }


        /// <summary>
        /// Id of the started IIS Express process.
        /// </summary>
        public int IISProcessID { get; protected set; }


        /// <summary>
        /// Path of iisexpress.exe.
        /// </summary>
        public string AssemblyPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "IIS Express", "iisexpress.exe");
            }
        }


        /// <summary>
        /// Log of the provider, or null.
        /// </summary>
        public IMessageLog MessageLog { get; set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="physicalWebPath">Physical path of the web application</param>
        /// <param name="clrVersion">CLR version of the web application</param>
        /// <param name="sysTrayEnabled">Whether IIS Express shows its icon in the system tray</param>
        /// <param name="siteName">Name of the IIS Express site, or null</param>
        /// <param name="preferredPort">Port of the site, or null for a free port</param>
        protected AbstractIISExpressProvider(string physicalWebPath, CLRVersionEnum clrVersion, bool sysTrayEnabled, string siteName, int? preferredPort)
        {
            PhysicalWebPath = physicalWebPath;
            CLRVersion = clrVersion;
            SysTrayEnabled = sysTrayEnabled;
            SiteName = siteName;
            PreferredPort = preferredPort ?? GetFreePort();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Deploys the web application via IIS Express.
        /// </summary>
        public abstract void Deploy();


        /// <summary>
        /// Logs the message to <see cref="MessageLog"/>.
        /// </summary>
        /// <param name="message">Message</param>
        protected void LogEvent(string message)
        {
            MessageLog?.LogEvent(message, EventTypeEnum.Information);
        }


        /// <summary>
        /// Appends the arguments common to every deployment.
        /// </summary>
        /// <param name="arguments">Arguments of iisexpress.exe</param>
        protected void SetCommonArguments(StringBuilder arguments)
        {
            arguments.Append(" /systray:" + SysTrayEnabled.ToString().ToLowerInvariant());
        }


        /// <summary>
        /// Starts the IIS Express process and returns its id.
        /// </summary>
        /// <param name="executablePath">Path of iisexpress.exe</param>
        /// <param name="arguments">Arguments</param>
        protected int ExecuteDeployment(string executablePath, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(executablePath, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = !SysTrayEnabled,
            };

            using (Process process = Process.Start(startInfo))
            {
                return process.Id;
            }
        }


        /// <summary>
        /// Returns a free TCP port of the local machine.
        /// </summary>
        private static int GetFreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                return ((IPEndPoint)listener.LocalEndpoint).Port;
            }
            finally
            {
                listener.Stop();
            }
        }

        #endregion
    }
}
