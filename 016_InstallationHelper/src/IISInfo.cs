using System;
using System.IO;
using System.Linq;
using System.Xml;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Contains IIS data for setup import.
    /// </summary>
    public class IISInfo : AbstractSetupInfo
    {
        #region Attribute constants

        /// <summary>
        /// ATTR_WEBSITE constant.
        /// </summary>
        private const string ATTR_WEBSITE = "Website";
        /// <summary>
        /// ATTR_TARGETFOLDER constant.
        /// </summary>
        private const string ATTR_TARGETFOLDER = "TargetFolder";
        /// <summary>
        /// ATTR_DELETEEXISTING constant.
        /// </summary>
        private const string ATTR_DELETEEXISTING = "DeleteExisting";
        /// <summary>
        /// ATTR_KILL_RUNNING_PROCESSES constant.
        /// </summary>
        private const string ATTR_KILL_RUNNING_PROCESSES = "KillRunningProcesses";
        #endregion


        #region "Private fields"

        private bool? mInstallToExistingAdministration;

        private static bool? mUseIISExpress = null;

        #endregion


        #region "Constants"

        /// <summary>
        /// The folder name of .net web project
        /// </summary>
        private const string CMS_FOLDER = "CMS";

        #endregion

        #region "Public properties"
        /// <summary>
        /// Website to which the site will be registered.
        /// </summary>
        private string Website
        {
            get
            {
                return GetAttrValue<string>(ATTR_WEBSITE, false);
            }
            set
            {
                SetAttrValue(ATTR_WEBSITE, value);
            }
        }
        
        /// <summary>
        /// Physical path to the target folder.
        /// </summary>
        private string TargetFolder
        {
            get
            {
                return GetAttrValue<string>(ATTR_TARGETFOLDER, true);
            }
            set
            {
                SetAttrValue(ATTR_TARGETFOLDER, value?.Replace("/", "\\").TrimEnd('\\'));
            }
        }


        /// <summary>
        /// Enum that stores how to handle existing directories containing the instance.
        /// </summary>
        public DeleteExistingEnum DeleteExisting
        {
            get
            {
                return GetAttrValue<DeleteExistingEnum>(ATTR_DELETEEXISTING, false);
            }
            set
            {
                SetAttrValue(ATTR_DELETEEXISTING, value);
            }
        }


        /// <summary>
        /// Indicates whether to kill processes holding the folder.
        /// </summary>
        public bool KillRunningProcesses
        {
            get
            {
                return GetAttrValue<bool>(ATTR_KILL_RUNNING_PROCESSES, false);
            }
            set
            {
                SetAttrValue(ATTR_KILL_RUNNING_PROCESSES, value);
            }
        }


        /// <summary>
        /// Returns the name of the default instance folder.
        /// </summary>
        private static string BaseFolderNameToDefaultInstance
        {
            get
            {
                return "Kentico" + InstallationConfiguration.CurrentVersion.Major + ((InstallationConfiguration.CurrentVersion.Minor != 0) ? InstallationConfiguration.CurrentVersion.Minor.ToString() : "");
            }
        }


        /// <summary>
        /// Returns website name InstallationProfile.
        /// </summary>
        public string WebSiteName
        {
            get
            {
                if (!UseIISExpress && string.IsNullOrEmpty(Website))
                {
                    return iisManager.DefaultWebSite;
                }
                return Website;
            }
            set
            {
                Website = value;
            }
        }


        /// <summary>
        /// Returns the folder path for the installation.
        /// </summary>
        public string TargetInstallationDirectory
        {
            get
            {
                string targetFolder = TargetFolder;

                if (string.IsNullOrEmpty(targetFolder))
                {
                    // Target folder location was corrupted earlier and is currently unset -> use default location.
                    targetFolder = GenerateDefaultPathToInstance();
                }

                return (targetFolder != null) ? Path.GetFullPath(targetFolder) : targetFolder;
            }
            set
            {
                TargetFolder = value;
                mInstallToExistingAdministration = null;
            }
        }

        /// <summary>
        /// Returns true if the installation is to an existing administration folder,
        /// which means no solution and virtual instance should be created.
        /// </summary>
        public bool InstallToExistingAdministration
        {
            get
            {
                if (!mInstallToExistingAdministration.HasValue)
                {
                    InstallationPathValidationHelper.ValidateInstallationToExisting(TargetInstallationDirectory, out bool isToWebsiteDirectory);
                    mInstallToExistingAdministration = isToWebsiteDirectory;
                }
                return mInstallToExistingAdministration.Value;
            }
        }


        /// <summary>
        /// Returns the  .NET web project path for the installation.
        /// </summary>
        public string WebProjectDirectory
        {
            get
            {
                return Path.Combine(TargetInstallationDirectory, CMS_FOLDER);
            }
        }


        /// <summary>
        /// True, if the local IIS is not present or has insufficient version to create virtual folders.
        /// </summary>
        public static bool UseIISExpress
        {
            get
            {
                if (!mUseIISExpress.HasValue)
                {
                    mUseIISExpress = !WinAppFoundation.IISHelper.InstalledIISVersions.Any(x => x >= InstallationConfiguration.REQUIRED_IIS_VERSION) ||
                            !WinAppFoundation.IISHelper.IISHasRequiredComponents;
                }
                return (bool)mUseIISExpress;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates a new instance of IIS information.
        /// </summary>
        /// <param name="profile">Current <see cref="InstallationProfile"/>.</param>
        public IISInfo(InstallationProfile profile)
            : base("IIS", string.Empty, profile)
        {
        }

        #endregion


        #region "Public methods"

        
        /// <summary>
        /// Loads the setup attributes from the XML node.
        /// </summary>
        /// <param name="node">XML node containing the setup information.</param>
        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_WEBSITE, string.Empty, node);
            InitializeAttribute(ATTR_TARGETFOLDER, GenerateDefaultPathToInstance(), node);
            InitializeAttribute(ATTR_DELETEEXISTING, DeleteExistingEnum.GetUnique, node);
            InitializeAttribute(ATTR_KILL_RUNNING_PROCESSES, false, node);
        }


        private static readonly IISManager iisManager = new IISManager();


        /// <summary>
        /// Generates the default path to the instance folder.
        /// </summary>
        /// <param name="iisPath">Path to the IIS root</param>
        public static string GenerateDefaultPathToInstance(string iisPath = null)
        {
            if (iisPath == null)
            {
                if (UseIISExpress || string.IsNullOrEmpty(iisManager.IISDirectory))
                {
                    // Get the default path
                    // Under Mono on Linux the system directory is empty; "\" then stands for the root.
                    var windowsRootPath = Path.GetPathRoot(Path.GetFullPath(Environment.SystemDirectory + "\\"));
                    iisPath = Path.Combine(windowsRootPath, "inetpub\\wwwroot\\");
                }
                else
                {
                    iisPath = iisManager.IISDirectory;
                }
            }

            return GeneratePathToInstance(iisPath, BaseFolderNameToDefaultInstance);
        }


        /// <summary>
        /// Checks if all setup attributes are valid.
        /// </summary>
        /// <returns>Error message or an empty string if everything is OK.</returns>
        public override string ValidateAttributesMessage()
        {
            string msg = base.ValidateAttributesMessage();

            if (string.IsNullOrEmpty(msg))
            {
                msg = FileSystemHelper.ValidateDirectoryPath(TargetFolder, false, false, false);
            }

            return msg;
        }


        /// <summary>
        /// Initializes IIS information from existing installation directory.
        /// </summary>
        internal void TryInitFromInstallationDirectory()
        {
            // Set registration to IIS as false to not display page
            Profile.SetupInfo.RegisterToIIS = false;


            if (UseIISExpress)
            {
                var iisExpressSite = IISExpressSiteProvider.LoadFromConfigByPath(WebProjectDirectory);

                if (iisExpressSite != null)
                {
                    WebSiteName = iisExpressSite.Name;
                    Profile.SetupInfo.RegisterToIIS = true;
                }

                return;
            }

            // Find the website for the existing folder
            if (iisManager.GetApplicationForDirectory(WebProjectDirectory, out WebSite webSite) != null)
            {
                WebSiteName = webSite.Name;
                Profile.SetupInfo.RegisterToIIS = true;
            }
        }
        #endregion


        #region "Folder generation"

        /// <summary>
        /// Generates a full path for the folder name to the subfolder in the path. Uses an increment if the folder exists.
        /// </summary>
        /// <param name="iisPath">Path to IIS folders</param>
        /// <param name="folderName">Folder name</param>
        private static string GeneratePathToInstance(string iisPath, string folderName)
        {
            string origPath = null;
            if (!string.IsNullOrEmpty(iisPath))
            {
                origPath = $"{iisPath.TrimEnd('\\')}\\{folderName}";
                if (Directory.Exists(origPath))
                {
                    // Generate new path if the existing one exists
                    int i = 1;
                    while (Directory.Exists(origPath + "_" + i))
                    {
                        i++;
                    }

                    origPath = origPath + "_" + i;
                }
            }
            return origPath;
        }

        #endregion
    }
}
