using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace WinAppFoundation
{
    /// <summary>
    /// Helper methods for the operating system's shell.
    /// </summary>
    public static class OperatingSystemHelper
    {
        /// <summary>
        /// Opens the URL in the default browser.
        /// </summary>
        /// <param name="url">URL</param>
        public static void OpenInDefaultBrowser(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }


        /// <summary>
        /// Returns the folder of the program group in the common Start Menu, or null when it does not exist.
        /// </summary>
        /// <param name="groupName">Name of the program group</param>
        public static string GetStartMenuGroup(string groupName)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), groupName);
            return Directory.Exists(path) ? path : null;
        }


        /// <summary>
        /// Returns the full name of the type assembly's embedded resource whose name ends with the given name, or null.
        /// </summary>
        /// <param name="type">Type of the assembly</param>
        /// <param name="resourceName">Name of the resource file, e.g. "Countries.xml"</param>
        public static string GetManifestResourceName(Type type, string resourceName)
        {
            return type.Assembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith("." + resourceName, StringComparison.OrdinalIgnoreCase) || (name == resourceName));
        }
    }
}
