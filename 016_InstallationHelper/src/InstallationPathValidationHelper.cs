using System.IO;

namespace InstallationHelper
{
    /// <summary>
    /// Checks a target folder of the installation.
    /// </summary>
    public static class InstallationPathValidationHelper
    {
        /// <summary>
        /// Checks whether the folder (or its CMS subfolder) holds a web project that the installation can be added to.
        /// </summary>
        /// <param name="path">Target folder of the installation</param>
        /// <param name="foundWebConfig">True if the folder or its CMS subfolder holds a web.config</param>
        /// <returns>Null if the installation may go to the folder, else the error message</returns>
        public static string ValidateInstallationToExisting(string path, out bool foundWebConfig)
        {
            string webProjectPath = Path.Combine(path, "CMS");
            if (!File.Exists(Path.Combine(webProjectPath, "web.config")))
            {
                webProjectPath = path;
            }

            foundWebConfig = File.Exists(Path.Combine(webProjectPath, "web.config"));
            if (!foundWebConfig)
            {
                return null;
            }

            string version = CMSFilesHelper.GetVersion(webProjectPath);
            if (version == null)
            {
                return ResHelper.GetString("installpath.notwebproject", webProjectPath);
            }

            if (!CMSVersion.HaveEqualMainVersions(new CMSVersion(version), InstallationConfiguration.CurrentVersion))
            {
                return ResHelper.GetString("installpath.differentversion", version, InstallationConfiguration.CurrentVersion.MainVersion);
            }

            return null;
        }
    }
}
