using System.IO;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Information about the web project in a folder: either the web application itself or a solution folder
    /// holding it in the CMS subfolder.
    /// </summary>
    public class WebProjectInfo : IWebProjectInfo
    {
        #region "Constants"

        /// <summary>
        /// Folder of the web application in a solution folder.
        /// </summary>
        private const string CMS_FOLDER = "CMS";

        #endregion


        #region "Properties"

        /// <inheritdoc />
        public string WebProjectPath { get; private set; }


        /// <inheritdoc />
        public string SolutionPath { get; private set; }


        /// <summary>
        /// Version from APP_VERSION of the application, with the hotfix of its hotfix.txt where present.
        /// </summary>
        public CMSVersion Version
        {
            get
            {
                CMSVersion version = new CMSVersion(CMSFilesHelper.GetVersion(WebProjectPath));
                int hotfix = CMSFilesHelper.GetHotfixVersionFromFile(WebProjectPath);
                if (hotfix >= 0)
                {
                    version.Hotfix = hotfix;
                }

                return version;
            }
        }


        /// <summary>
        /// Returns true if the web project folder holds an installed CMS application.
        /// </summary>
        public bool CheckKenticoInstallation()
        {
            return CMSFilesHelper.CheckKenticoInstallation(WebProjectPath);
        }


        /// <inheritdoc />
        public NETVersionEnum NetVersion
        {
            get
            {
                return CMSFilesHelper.GetNetVersion(CMSFilesHelper.GetPathToWebConfig(WebProjectPath));
            }
        }


        /// <inheritdoc />
        public bool IsSourceCode
        {
            get
            {
                return CMSFilesHelper.IsSourceCode(WebProjectPath);
            }
        }


        /// <inheritdoc />
        public bool IsWebApplication
        {
            get
            {
                return CMSFilesHelper.IsWebApplication(WebProjectPath);
            }
        }


        /// <inheritdoc />
        public bool IsAzureProject
        {
            get
            {
                return CMSFilesHelper.IsAzureProject(SolutionPath);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates the information about the web project in the folder.
        /// </summary>
        /// <param name="path">Web application folder or solution folder</param>
        public WebProjectInfo(string path)
        {
            string cmsPath = Path.Combine(path, CMS_FOLDER);
            if (File.Exists(Path.Combine(cmsPath, "web.config")))
            {
                SolutionPath = path;
                WebProjectPath = cmsPath;
            }
            else
            {
                WebProjectPath = path;
                SolutionPath = (Path.GetFileName(path.TrimEnd('\\', '/')) == CMS_FOLDER) ? Path.GetDirectoryName(path.TrimEnd('\\', '/')) : path;
            }
        }

        #endregion
    }
}
