using System;
using System.IO;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// General settings of the installation.
    /// </summary>
    public class SetupInfo : AbstractSetupInfo
    {
        #region "Attribute constants"

        private const string ATTR_INSTALLATIONTEMPPATH = "InstallationTempPath";
        private const string ATTR_REGISTERTOIIS = "RegisterToIIS";
        private const string ATTR_DEVELOPMENTMODEL = "DevelopmentModel";
        private const string ATTR_DELETEEXISTING = "DeleteExisting";
        private const string ATTR_PROGRAMFILESPATH = "ProgramFilesPath";
        private const string ATTR_PROGRAMFILESINSTALLED = "ProgramFilesInstalled";
        private const string ATTR_INSTALLONLYPROGRAMFILES = "InstallOnlyProgramFiles";
        private const string ATTR_REGISTERAPPLICATIONTOEVENTLOG = "RegisterApplicationToEventLog";
        private const string ATTR_INCLUDEWINSERVICES = "IncludeWinServices";
        private const string ATTR_MODIFYINSTALLATION = "ModifyInstallation";

        #endregion


        #region "Properties"

        /// <summary>
        /// Folder for the temporary files of the installation.
        /// </summary>
        public string InstallationTempPath
        {
            get
            {
                return GetAttrValue<string>(ATTR_INSTALLATIONTEMPPATH, true);
            }
            set
            {
                SetAttrValue(ATTR_INSTALLATIONTEMPPATH, value);
            }
        }


        /// <summary>
        /// Whether the web project is registered to IIS.
        /// </summary>
        public bool RegisterToIIS
        {
            get
            {
                return GetAttrValue<bool>(ATTR_REGISTERTOIIS, false);
            }
            set
            {
                SetAttrValue(ATTR_REGISTERTOIIS, value);
            }
        }

        /// <summary>
        /// Development model of the web project.
        /// </summary>
        public DevelopmentModelEnum DevelopmentModel
        {
            get
            {
                return GetAttrValue<DevelopmentModelEnum>(ATTR_DEVELOPMENTMODEL, false);
            }
            set
            {
                SetAttrValue(ATTR_DEVELOPMENTMODEL, value);
            }
        }

        /// <summary>
        /// How existing files and database are handled.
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
        /// Folder of the program files (installation sources and tools).
        /// </summary>
        public string ProgramFilesPath
        {
            get
            {
                return GetAttrValue<string>(ATTR_PROGRAMFILESPATH, true);
            }
            set
            {
                SetAttrValue(ATTR_PROGRAMFILESPATH, value);
            }
        }

        /// <summary>
        /// Whether the program files are installed.
        /// </summary>
        public bool ProgramFilesInstalled
        {
            get
            {
                return GetAttrValue<bool>(ATTR_PROGRAMFILESINSTALLED, false);
            }
            set
            {
                SetAttrValue(ATTR_PROGRAMFILESINSTALLED, value);
            }
        }

        /// <summary>
        /// Whether only the program files are installed, without a web project.
        /// </summary>
        public bool InstallOnlyProgramFiles
        {
            get
            {
                return GetAttrValue<bool>(ATTR_INSTALLONLYPROGRAMFILES, false);
            }
            set
            {
                SetAttrValue(ATTR_INSTALLONLYPROGRAMFILES, value);
            }
        }

        /// <summary>
        /// Whether the web application is registered as an event log source.
        /// </summary>
        public bool RegisterApplicationToEventLog
        {
            get
            {
                return GetAttrValue<bool>(ATTR_REGISTERAPPLICATIONTOEVENTLOG, false);
            }
            set
            {
                SetAttrValue(ATTR_REGISTERAPPLICATIONTOEVENTLOG, value);
            }
        }

        /// <summary>
        /// Whether the Windows services of the web application are installed.
        /// </summary>
        public bool IncludeWinServices
        {
            get
            {
                return GetAttrValue<bool>(ATTR_INCLUDEWINSERVICES, false);
            }
            set
            {
                SetAttrValue(ATTR_INCLUDEWINSERVICES, value);
            }
        }



        /// <summary>
        /// If true, the installation modifies an existing instance.
        /// </summary>
        public bool ModifyInstallation
        {
            get
            {
                return GetAttrValue<bool>(ATTR_MODIFYINSTALLATION, false);
            }
            set
            {
                SetAttrValue(ATTR_MODIFYINSTALLATION, value);
            }
        }


        /// <summary>
        /// Solution file of the instance, relative to the target directory.
        /// </summary>
        public string TargetSolutionFile => InstallationConfiguration.WEB_APPLICATION_SLN;


        /// <summary>
        /// Path to web.config of the instance in the target directory.
        /// </summary>
        public string TargetWebConfigPath => CMSFilesHelper.GetPathToWebConfig(Profile.IISInfo.WebProjectDirectory);

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates the general settings.
        /// </summary>
        /// <param name="profile">Current <see cref="InstallationProfile"/>.</param>
        public SetupInfo(InstallationProfile profile)
            : base("Setup", string.Empty, profile)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Loads the setup attributes from the XML node.
        /// </summary>
        /// <param name="node">XML node containing the setup information.</param>
        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_INSTALLATIONTEMPPATH, Path.Combine(Path.GetTempPath(), "CMSInstallation"), node);
            InitializeAttribute(ATTR_REGISTERTOIIS, true, node);
            InitializeAttribute(ATTR_DEVELOPMENTMODEL, DevelopmentModelEnum.Mvc, node);
            InitializeAttribute(ATTR_DELETEEXISTING, DeleteExistingEnum.Default, node);
            InitializeAttribute(ATTR_PROGRAMFILESPATH, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), InstallationConfiguration.COMPANY_NAME, InstallationConfiguration.ProductProgramFilesName), node);
            InitializeAttribute(ATTR_PROGRAMFILESINSTALLED, false, node);
            InitializeAttribute(ATTR_INSTALLONLYPROGRAMFILES, false, node);
            InitializeAttribute(ATTR_REGISTERAPPLICATIONTOEVENTLOG, false, node);
            InitializeAttribute(ATTR_INCLUDEWINSERVICES, false, node);
            InitializeAttribute(ATTR_MODIFYINSTALLATION, false, node);
        }

        #endregion
    }
}
