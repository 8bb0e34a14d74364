using System;
using System.Net;
using System.Reflection;
using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Class containing configuration values for the product installation.
    /// </summary>
    public static class InstallationConfiguration
    {
        /// <summary>
        /// Name of the company, used to save registry key.
        /// </summary>
        public const string COMPANY_NAME = "Kentico";

        /// <summary>
        /// Name of the product. Used for creating application name strings.
        /// </summary>
        public const string PRODUCT_NAME = "Teldato";

        /// <summary>
        /// Prefix for the ASP.NET application pool.
        /// </summary>
        public const string APP_POOL_NAME_PREFIX = "Kentico_";

        /// <summary>
        /// Registry key prefix for storing the installation path of the software. Product version is appended to this prefix.
        /// </summary>
        public const string REGISTRY_KEY_PREFIX = @"SOFTWARE\Kentico\CMS ";

        /// <summary>
        /// Base DLL name for identifying the software version.
        /// </summary>
        public const string REFERENCE_DLL = "CMS.DataEngine.dll";

        /// <summary>
        /// NuGet package ID for ASP.NET MVC web project.
        /// </summary>
        public const string KENTICO_WEBAPI_PACKAGE_ID = "Kentico.AspNet.Mvc";

        /// <summary>
        /// NuGet package ID for Teldato web project.
        /// </summary>
        public const string KENTICO_TELDATO_WEBAPI_MVC_PACKAGE_ID = "Kentico.Teldato.AspNet.Mvc5";

        /// <summary>
        /// NuGet package ID for Teldato ASP.NET Core web project.
        /// </summary>
        public const string KENTICO_TELDATO_WEBAPI_CORE_PACKAGE_ID = "Kentico.Teldato.AspNetCore.WebApp";

        /// <summary>
        /// Minimum .Net Framework version supported by the software. 
        /// </summary>
        public const NetVersionEnum MINIMAL_SUPPORTED_NET_VERSION = NetVersionEnum.Version452;

        /// <summary>
        /// The default MVC sln filename
        /// </summary>
        internal const string CMSSOLUTION_SLN = "CMSSolution.sln";

        /// <summary>
        /// The default MVC(5) and MVC Core web part sln filename
        /// </summary>
        public const string WEB_APPLICATION_SLN = "WebApp.sln";

        /// <summary>
        /// Required version of the SQL Server database engine. The version format must match the result of <see cref="SqlHelper.GetEngineVersion"/>.
        /// </summary>
        public const string REQUIRED_SQL_SERVER_ENGINE_VERSION = "11.x.x.x";

        /// <summary>
        /// Required space in the program files directory in MBs.
        /// </summary>
        public const int REQUIRED_PROGRAM_FILES_DISK_SPACE = 1600;


        /// <summary>
        /// Required space in the program files directory in MBs for the web project creation.
        /// </summary>
        public const int REQUIRED_WEB_PROJECT_DISK_SPACE = 500;


        /// <summary>
        /// The help page web url for instalation help
        /// </summary>
        public const string HELP_TOPIC_INSTALLER = "installation";

        /// <summary>
        /// URL to the Try hosted site page for exit page
        /// </summary>
        public const string INSTALLER_HOSTED_DEMO_URL = "https://www.vendor.example/get-started/hosted-trial?utm_source=uninstallKenticoCMS&utm_medium=link&utm_campaign=uninstallKenticoCMS";


        /// <summary>
        /// The global prefix of the templates names
        /// </summary>
        public const string DANCING_GOAT_PREFIX = "DancingGoat";


        /// <summary>
        /// The global prefix of the templates names
        /// </summary>
        public const string BLANK_SITE_PREFIX = "BlankSite";


        /// <summary>
        /// The default name of mvc site
        /// </summary>
        public const string BLANK_MVC_SITE_DEFAULT_NAME = "NewSite";


        /// <summary>
        /// The name of the blank site mvc tempalte
        /// </summary>
        public const string BLANK_MVC_SITE_TEMPLATE_NAME = "BlankSiteMvc";


        /// <summary>
        /// The name of the blank site tempalte for Core
        /// </summary>
        public const string BLANK_CORE_SITE_TEMPLATE_NAME = "BlankSiteCore";


        /// <summary>
        /// The name of the dancing goat mvc tempalte
        /// </summary>
        public const string DANCING_GOAT_MVC_TEMPLATE_NAME = "DancingGoatMvc";


        /// <summary>
        /// The name of the Dacing Goat tempalte for Core
        /// </summary>
        public const string DANCING_GOAT_CORE_TEMPLATE_NAME = "DancingGoatCore";



        /// <summary>
        /// The name of the dancing goat mvc tempalte project directory
        /// </summary>
        public const string DANCING_GOAT_MVC_PROJECT_DIRECTORY_NAME = "DancingGoatMvc";


        /// <summary>
        /// The name of the dancing goat Core tempalte project directory
        /// </summary>
        public const string DANCING_GOAT_CORE_PROJECT_DIRECTORY_NAME = "DancingGoatCore";


        /// <summary>
        /// The name of the Dancing Goat site code name
        /// </summary>
        public const string DANCING_GOAT_MVC_SITE_CODE_NAME = "DancingGoatMvc";


        /// <summary>
        /// IIS Version required for IIS Express solution. 
        /// </summary>
        public static readonly Version REQUIRED_IIS_VERSION = new Version(7, 5);


        /// <summary>
        /// LocalDB Version required for SQL Express running for localdb 
        /// </summary>
        public static readonly Version REQUIRED_LOCALDB_VERSION = new Version(11, 0);

        private static CMSVersion mCurrentVersion;
        
        /// <summary>
        /// Current <see cref="CMSVersion"/> of the installer.
        /// </summary>
        public static CMSVersion CurrentVersion
        {
            get
            {
                return mCurrentVersion ?? (mCurrentVersion = new CMSVersion(new DLLVersion(Assembly.GetExecutingAssembly().Location)));
            }
        }

        /// <summary>
        /// Gets name for the product's start menu folder (and individual items) - company name and major version.
        /// </summary>
        public static string ProductStartMenuName
        {
            get
            {
                return $"{COMPANY_NAME} {CurrentVersion.Major}";
            }
        }

        /// <summary>
        /// Gets name for the product's program files folder - e.g. 9.1.
        /// </summary>
        public static string ProductProgramFilesName
        {
            get
            {
                return CurrentVersion.Major + "." + CurrentVersion.Minor;
            }
        }

        /// <summary>
        /// Gets versioned product name - company name, product name and major version.
        /// </summary>
        public static string VersionedProductName
        {
            get
            {
                return $"{COMPANY_NAME} {PRODUCT_NAME} {CurrentVersion.Major}";
            }
        }

        /// <summary>
        /// Returns the name of the registry key containing the installation folder.
        /// </summary>
        public static string InstallationPathRegistryKey
        {
            get
            {
                return REGISTRY_KEY_PREFIX + ProductProgramFilesName;
            }
        }

        /// <summary>
        /// Returns name of the registry key containing the CMS license.
        /// </summary>
        public static string LicenseRegistryKey
        {
            get
            {
                return REGISTRY_KEY_PREFIX + CurrentVersion.MainVersion;
            }
        }

        /// <summary>
        /// Gets the URL of the Uninstall survey.
        /// </summary>
        public static string InstallerUninstallSurveyUrl
        {
            get
            {
                return $"https://www.vendor.example/uninstall?version={CurrentVersion.Major}";
            }
        }

        /// <summary>
        /// Gets the URL of the tutorial. 
        /// </summary>
        public static string InstallerTutorialUrl
        {
            get
            {
                return $"https://docs.vendor.example/{CurrentVersion.Major}tutorial";
            }
        }

        /// <summary>
        /// Gets the URL a client will be redirected to after a successful installation
        /// </summary>
        public static string GetSuccessfulInstallationRedirectUrl(string installerName)
        {
            string encodedInstallerName = WebUtility.UrlEncode(installerName);
            return $"https://www.vendor.example/webinstalleropenwebsite?version={CurrentVersion.Major}&name={encodedInstallerName}";
        }

        /// <summary>
        /// Gets the URL of the privacy statement.
        /// </summary>
        public static string PrivacyStatementUrl
        {
            get
            {
                return "https://devnet.vendor.example/CMSPages/DocLinkMapper.ashx?version=" + CurrentVersion.MainVersion + "&link=improvement_program";
            }
        }


        /// <summary>
        /// The names of the modules that are Excluded from the license validation
        /// </summary>
        public static string[] ExcludedModules
        {
            get
            {
                return new string[] { DANCING_GOAT_MVC_TEMPLATE_NAME, DANCING_GOAT_CORE_TEMPLATE_NAME, BLANK_CORE_SITE_TEMPLATE_NAME };
            }
        }
    }    
}
