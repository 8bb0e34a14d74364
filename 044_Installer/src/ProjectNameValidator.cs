using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

using CMS.Helpers;
using CMS.SiteProvider;
using CMS.Base;

using InstallationHelper;

using WinAppFoundation;

namespace Installer
{
    /// <summary>
    /// Validates names of projects.
    /// </summary>
    public class ProjectNameValidator : IProjectNameValidator
    {
        /// <summary>
        /// Connection timeout for database queries.
        /// </summary>
        private const int CONNECTION_TIMEOUT_SECONDS = 15;


        /// <summary>
        /// Returns a localized error message if the given project name does not match the file system project name
        /// format or conflicts with existing projects in the file system or existing sites.
        /// Otherwise, the empty string is returned.
        /// </summary>
        /// <param name="installationDirectory">Directory to be validated.</param>
        /// <param name="webConfigPath">Path to the web.config file of the instance on which validate the site name.</param>
        /// <param name="projectName">The project name.</param>
        /// <param name="checkTestsFolder">Defines whether Tests folder content should be considered a conflict.</param>
        public string IsMvcProjectNameValid(string installationDirectory, string webConfigPath, string projectName, bool checkTestsFolder)
        {
            if (string.IsNullOrEmpty(projectName))
            {
                return ResHelper.GetString("mvcsitename.sitenameempty");
            }

            // The limit comes from the site type's code name length, so project names fit the site
            // code name column.
            int maxCodeNameLength = TypeHelper.GetMaxCodeNameLength(SiteInfo.TYPEINFO.MaxCodeNameLength);
            if (projectName.Length > maxCodeNameLength)
            {
                return ResHelper.GetString("mvcsitename.maxlengthexceeded", maxCodeNameLength);
            }

            // Cannot contains only numbers
            if (NumberRegex.IsMatch(projectName))
            {
                return ResHelper.GetString("mvcsitename.notcodename");
            }

            // Not code name type
            if (!ValidationHelper.IsCodeName(projectName))
            {
                return ResHelper.GetString("mvcsitename.notcodename");
            }

            // Not valid file system path
            string error = FileSystemHelper.ValidatePath(Path.Combine(installationDirectory, projectName));
            if (!string.IsNullOrEmpty(error))
            {
                return ResHelper.GetString("mvcsitename.invalidpathformat", error);
            }

            // File system conflict
            if (ValidationHelper.IsSpecialFolderName(projectName) || !UniqueNamesHelper.IsMvcFileSystemProjectNameUnique(installationDirectory, projectName, checkTestsFolder))
            {
                return ResHelper.GetString("mvcsitename.filesystemconflict");
            }

            // Site already exists
            if (!UniqueNamesHelper.IsSiteCodeNameUnique(GetInstalledSiteNames(webConfigPath), projectName))
            {
                return ResHelper.GetString("mvcsitename.exists");
            }

            return string.Empty;
        }


        /// <summary>
        /// Returns true if the given site name matches the code name format
        /// and does not match with names of existing sites in the database.
        /// </summary>
        /// <param name="webConfigPath">Path to the web.config file of the instance on which validate the site name.</param>
        /// <param name="siteName">Site name to be validated.</param>
        public bool IsSiteNameValid(string webConfigPath, string siteName)
        {
            if (!ValidationHelper.IsCodeName(siteName))
            {
                return false;
            }

            return UniqueNamesHelper.IsSiteCodeNameUnique(GetInstalledSiteNames(webConfigPath), siteName);
        }
        
        
        /// <summary>
        /// Gets site names of existing sites.
        /// </summary>
        private IEnumerable<string> GetInstalledSiteNames(string webConfigPath)
        {
            if (string.IsNullOrEmpty(webConfigPath))
            {
                // With no web.config there are no sites to compare, so every name counts as unique
                // against the database.
                return Enumerable.Empty<string>();
            }

            // Only cache for same path in the same instance
            if (siteNamesCache.ContainsKey(webConfigPath))
            {
                return (siteNamesCache[webConfigPath]);
            }

            var siteNames = GetInstalledSiteNamesCore(webConfigPath);

            // An empty list after a failed query is cached too, so later calls for that path do
            // not retry the database.
            siteNamesCache[webConfigPath] = siteNames;

            return siteNames;
        }


        /// <summary>
        /// Gets site names of existing sites.
        /// </summary>
        private List<string> GetInstalledSiteNamesCore(string webConfigPath)
        {
            var siteNames = new List<string>();
            try
            {
                var config = new WebConfigManager(webConfigPath);
                string conString = config.GetConnectionString("CMSConnectionString");
                if (!string.IsNullOrEmpty(conString))
                {
                    var querySiteNames = SqlServerHelper.ExecuteQuery(LimitConnectionTimeout(conString, CONNECTION_TIMEOUT_SECONDS), "SELECT [SiteName] FROM [CMS_Site]");

                    // Site names are returned as stored; case handling is left to the uniqueness
                    // check.
                    siteNames.AddRange(querySiteNames?.Tables[0]?.Rows?.Cast<System.Data.DataRow>()?.Select(dataRow => dataRow["SiteName"].ToString()));
                }
            }
            catch
            {
            }

            return siteNames;
        }

        /// <summary>
        /// Changes the connection string to have at maximum a certain connection timeout.
        /// </summary>
        private static string LimitConnectionTimeout(string connectionString, int seconds)
        {
            var sb = new SqlConnectionStringBuilder(connectionString);
            // Only lowers the timeout; a smaller value from the config is kept as is.
            if (sb.ConnectTimeout > seconds)
            {
                sb.ConnectTimeout = seconds;
            }

            return sb.ConnectionString;
        }


        /// <summary>
        /// Number regexp.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex NumberRegex = RegexHelper.GetRegex("^[0-9]*$");

        /// <summary>
        /// Per instance, so a new validator queries the database again.
        /// </summary>
        private readonly Dictionary<string, List<string>> siteNamesCache = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
    }
}
