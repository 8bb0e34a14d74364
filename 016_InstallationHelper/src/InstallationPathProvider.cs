using System;
using System.IO;

using Microsoft.Win32;

namespace InstallationHelper
{
    /// <summary>
    /// Reads the folder of the installed program files from the registry; the default folder under Program Files when it is not registered.
    /// </summary>
    public class InstallationPathProvider : IInstallationPathProvider
    {
        /// <summary>
        /// Registry value that holds the folder.
        /// </summary>
        private const string INSTALLATION_PATH_VALUE = "InstallationPath";


        /// <summary>
        /// Returns the folder of the installed program files.
        /// </summary>
        public string GetInstallationPath()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InstallationConfiguration.InstallationPathRegistryKey))
            {
                string path = key?.GetValue(INSTALLATION_PATH_VALUE) as string;
                if (!string.IsNullOrEmpty(path))
                {
                    return path;
                }
            }

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), InstallationConfiguration.COMPANY_NAME, InstallationConfiguration.ProductProgramFilesName);
        }
    }
}
