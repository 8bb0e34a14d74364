using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Win32;

namespace WinAppFoundation
{
    /// <summary>
    /// Information about the local IIS.
    /// </summary>
    public static class IISHelper
    {
        #region "Constants"

        /// <summary>
        /// Registry key of the installed IIS.
        /// </summary>
        private const string IIS_REGISTRY_KEY = @"SOFTWARE\Microsoft\InetStp";

        /// <summary>
        /// File whose presence takes an ASP.NET application offline.
        /// </summary>
        private const string APP_OFFLINE_FILE = "app_offline.htm";

        #endregion


        #region "Public properties"

        /// <summary>
        /// Versions of the IIS installed on the machine (read from the registry; empty where there is none).
        /// </summary>
        public static IEnumerable<Version> InstalledIISVersions
        {
            get
            {
                List<Version> versions = new List<Version>();
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IIS_REGISTRY_KEY))
                {
                    if ((key?.GetValue("MajorVersion") is int major) && (key.GetValue("MinorVersion") is int minor))
                    {
                        versions.Add(new Version(major, minor));
                    }
                }

                return versions;
            }
        }


        /// <summary>
        /// True if the IIS has the components a web application needs (ASP.NET and the static content server).
        /// </summary>
        public static bool IISHasRequiredComponents
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IIS_REGISTRY_KEY + @"\Components"))
                {
                    return (key != null) && (Convert.ToInt32(key.GetValue("ASPNET", 0)) == 1) && (Convert.ToInt32(key.GetValue("StaticContent", 0)) == 1);
                }
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the CLR version string used in IIS configuration ("v2.0", "v4.0").
        /// </summary>
        /// <param name="version">CLR version</param>
        public static string GetCLRVersionString(CLRVersionEnum version)
        {
            return (version == CLRVersionEnum.CLR20) ? "v2.0" : "v4.0";
        }


        /// <summary>
        /// Takes the web application offline by placing the app_offline.htm file into its folder.
        /// </summary>
        /// <param name="webProjectPath">Folder of the web application</param>
        /// <param name="offline">Whether to take the application offline</param>
        public static void TakeApplicationOffline(string webProjectPath, bool offline)
        {
            if (offline)
            {
                File.WriteAllText(Path.Combine(webProjectPath, APP_OFFLINE_FILE), "<html><body>The application is being updated.</body></html>");
            }
        }


        /// <summary>
        /// Takes the web application offline with the given page, copied into its folder as the app_offline.htm file.
        /// Without the page the default one is placed.
        /// </summary>
        /// <param name="webProjectPath">Folder of the web application</param>
        /// <param name="offlinePagePath">Path of the page shown while the application is offline</param>
        public static void TakeApplicationOffline(string webProjectPath, string offlinePagePath)
        {
            if (File.Exists(offlinePagePath))
            {
                File.Copy(offlinePagePath, Path.Combine(webProjectPath, APP_OFFLINE_FILE), true);
            }
            else
            {
                TakeApplicationOffline(webProjectPath, true);
            }
        }


        /// <summary>
        /// Brings the web application online by removing the app_offline.htm file from its folder.
        /// </summary>
        /// <param name="webProjectPath">Folder of the web application</param>
        /// <param name="online">Whether to bring the application online</param>
        public static void BringApplicationOnline(string webProjectPath, bool online)
        {
            string path = Path.Combine(webProjectPath, APP_OFFLINE_FILE);
            if (online && File.Exists(path))
            {
                File.Delete(path);
            }
        }

        #endregion
    }
}
