using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using CMS.DataEngine;

using InstallationHelper;
using Installer;
using UpgradeHelper;
using WinAppFoundation;

using ResHelper = WinAppFoundation.ResHelper;

namespace Hotfix
{
    /// <summary>
    /// Hotfix helper class, which contains various methods to process hotfix operations.
    /// </summary>
    public class HotfixHelper
    {
        #region "Constants"

        private const string CMS_BEGINLOOP = "--#CMSBeginLoop";
        private const string CMS_ENDLOOP = "--#CMSEndLoop";
        private const string DEFAULT_DLL_DIRECTORY = @"DLLs\net45\";

        #endregion


        #region "Fields"

        /// <summary>
        /// Lazily built lookup of each hotfix item to its package subfolder and target subfolder;
        /// not thread-safe.
        /// </summary>
        private static Dictionary<HotFixItemsEnum, FromToItem> mDefaultPaths;
        private static List<string> mSeparatedFolders;
        private static List<string> mSeparatedFiles;

        #endregion


        #region "Properties"

        /// <summary>
        /// Separated folders
        /// </summary>
        public static List<string> SeparatedFolders { get { return mSeparatedFolders ?? (mSeparatedFolders = new List<string>()); } }


        /// <summary>
        /// Separated files
        /// </summary>
        public static List<string> SeparatedFiles { get { return mSeparatedFiles ?? (mSeparatedFiles = new List<string>()); } }


        private static Dictionary<HotFixItemsEnum, FromToItem> DefaultPaths
        {
            get
            {
                if (mDefaultPaths == null)
                {
                    mDefaultPaths = new Dictionary<HotFixItemsEnum, FromToItem>(7)
                    {
                        { HotFixItemsEnum.CMS, new FromToItem("CMS", string.Empty)},
                        { HotFixItemsEnum.CMS_PROJ, new FromToItem("CMS_PROJ", string.Empty)},
                        { HotFixItemsEnum.Azure, new FromToItem("Azure", string.Empty)},
                        { HotFixItemsEnum.Source, new FromToItem("Source", string.Empty)},
                        { HotFixItemsEnum.SQLScript, new FromToItem("SQL", @"CMS\App_Data\Install\SQL")},
                        { HotFixItemsEnum.SetupFiles, new FromToItem("Setup", "##SETUP##")}
                    };
                }

                return mDefaultPaths;
            }
        }


        internal static HotfixInstaller CurrentInstaller { get; private set; }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Initializes current installer for the Hotfix helper
        /// </summary>
        /// <param name="installer">Hotfix installer</param>
        public static void InitializeInstaller(HotfixInstaller installer)
        {
            CurrentInstaller = installer;
        }


        /// <summary>
        /// Loads separability info and stores it in <see cref="SeparatedFolders"/> and <see cref="SeparatedFiles"/>. The objects are sorted by name for faster look up.
        /// </summary>
        /// <param name="sourcePath">Path to the sources</param>
        /// <param name="targetPath">Path to the web project to upgrade</param>
        public static Exception LoadSeparationInfo(string sourcePath, string targetPath)
        {
            // Cleared first so repeated calls don't accumulate entries from earlier targets.
            SeparatedFolders.Clear();
            SeparatedFiles.Clear();

            // Load separation file
            using (var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream("Hotfix.Separability.xml"))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(SeparationItemsList));
                    var list = (SeparationItemsList)serializer.Deserialize(resource);
                    if (list != null)
                    {
                        // Is this an upgrade
                        bool upgradeInfo = HotfixFilesHelper.UpgradeInfoExists(sourcePath);

                        // Check items to be separated
                        var webProject = new WebProjectInfo(targetPath);
                        VersionInfo items = list.GetVersionInfo(webProject.Version.MainVersion);

                        // If there are items to be removed
                        if (items != null)
                        {
                            // Use version of separation that it should upgrade to
                            VersionInfo newItems = items;
                            // For an upgrade the file lists come from the version being upgraded
                            // to, while the presence checks still use the current version's items.
                            if (upgradeInfo)
                            {
                                // If the next version is not listed, newItems is null and the loop
                                // below throws, which is returned as the error.
                                newItems = list.GetVersionInfo(items.NextVersion);
                            }

                            foreach (var separationItem in items.SeparationItems)
                            {
                                // A check value containing a dot is treated as a file, otherwise
                                // as a folder.
                                bool separated = separationItem.Check.Contains(".") ? File.Exists(Path.Combine(targetPath, separationItem.Check)) : Directory.Exists(Path.Combine(targetPath, separationItem.Check));
                                // Items whose check path is absent in the target are recorded as
                                // separated.
                                if (!separated)
                                {
                                    // Store list of separated items
                                    var sepItems = newItems.GetSeparationInfo(separationItem.Name);
                                    if (sepItems != null)
                                    {
                                        foreach (var file in sepItems.Files)
                                        {
                                            string path = Path.Combine(targetPath, file.Path);
                                            // Paths are lower-cased and sorted so callers can look
                                            // them up case-insensitively.
                                            SeparatedFiles.Add(path.ToLowerInvariant());
                                        }

                                        foreach (var folder in sepItems.Folders)
                                        {
                                            string path = Path.Combine(targetPath, folder.Path);
                                            SeparatedFolders.Add(path.ToLowerInvariant());
                                        }
                                    }
                                }
                            }

                            // Sort items
                            SeparatedFiles.Sort();
                            SeparatedFolders.Sort();
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex;
                }
            }

            return null;
        }


        /// <summary>
        /// Validates whether target path is of required kind.
        /// </summary>
        /// <param name="path">Path to validate</param>
        /// <param name="origin">Path origin</param>
        /// <param name="canCreate">Callback if path does not exist whether it can be created</param>
        public static ValidationResult ValidateTargetPath(string path, string origin, Func<bool> canCreate)
        {
            try
            {
                string filePathValidation = FileSystemHelper.ValidatePath(path);
                if (filePathValidation != null)
                {
                    return new ValidationResult { Message = filePathValidation };
                }

                // Deployment mode needs a new or empty folder; normal mode needs an existing,
                // non-empty installation.
                if (CurrentInstaller.DeploymentMode)
                {
                    // Check if target path exists
                    if (!Directory.Exists(path))
                    {
                        // Try to create directory
                        if (canCreate == null || canCreate())
                        {
                            try
                            {
                                Directory.CreateDirectory(path);
                            }
                            catch (Exception)
                            {
                                return new ValidationResult { Message = ResHelper.GetString("stepprojectfolder.cannotcreate") };
                            }
                        }
                        else
                        {
                            return new ValidationResult { Message = ResHelper.GetString("StepModifyFolder.DirectoryNotExist"), Status = ValidationStatusEnum.Retry };
                        }
                    }
                    else if (Directory.GetFileSystemEntries(path).Any())
                    {
                        // Target folder for deployment should be empty
                        return new ValidationResult { Message = ResHelper.GetString("install.deploymentpathisnotempty", path) };
                    }
                }
                else
                {
                    // Check if directory exists
                    if (!Directory.Exists(path))
                    {
                        return new ValidationResult { Message = ResHelper.GetString("StepModifyFolder.DirectoryNotExist") };
                    }

                    // Check if directory is not empty
                    if (!System.IO.Directory.GetFileSystemEntries(path).Any())
                    {
                        return new ValidationResult { Message = ResHelper.GetString("StepModifyFolder.EmptyDirectory") };
                    }

                    // Check if Kentico installation is present
                    var webProjectInfo = new WebProjectInfo(path);
                    if (!webProjectInfo.CheckKenticoInstallation())
                    {
                        return new ValidationResult { Message = ResHelper.GetString("stepmodifyfolder.missingkenticopart") };
                    }

                    // Parse DLL information
                    CMSVersion targetVersion = CMSFilesHelper.GetTargetVersion(webProjectInfo.WebProjectPath, "bin");

                    // Check IIS version
                    if (WinAppFoundation.IISHelper.InstalledIISVersions.Any())
                    {
                        if (!WinAppFoundation.IISHelper.InstalledIISVersions.Any(v => v >= InstallationConfiguration.REQUIRED_IIS_VERSION))
                        {
                            return new ValidationResult { Message = ResHelper.GetString("StepModifyFolder.WrongIISVersion", targetVersion.MainVersion, InstallationConfiguration.REQUIRED_IIS_VERSION) };
                        }
                    }

                    // Check database version
                    var configManager = new WebConfigManager(CMSFilesHelper.GetPathToWebConfig(webProjectInfo.WebProjectPath));
                    string connectionString = configManager.GetConnectionString("CMSConnectionString");
                    // Without a CMSConnectionString in web.config the connection and database
                    // checks are skipped.
                    if (connectionString != null)
                    {
                        // Test connection
                        var errorTest = SqlInstallationHelper.TestConnection(connectionString);

                        if (errorTest != null)
                        {
                            return new ValidationResult
                            {
                                Message = ResHelper.GetString("install.testconnectionfailed", "CMSConnectionString") + Environment.NewLine + ResHelper.GetString("install.originalerror", errorTest.Message),
                                Status = ValidationStatusEnum.Fatal
                            };
                        }

                        // Validate version of DB
                        if (!SqlServerHelper.ValidateVersion(connectionString, "10.x.x.x"))
                        {
                            return new ValidationResult { Message = ResHelper.GetString("StepModifyFolder.WrongDBVersion", targetVersion.MainVersion) };
                        }
                    }

                    // Parse SQL information
                    CMSVersion hotfixVersion = HotfixFilesHelper.GetSourceVersion();

                    // If SQL script information (hotfix, upgrade) is found
                    if (HotfixFilesHelper.UpgradeInfoExists(CurrentInstaller.SourcePath))
                    {
                        // Only major and minor are compared, so a differing suffix or hotfix still
                        // counts as the same version.
                        if ((targetVersion.Major == hotfixVersion.Major) && (targetVersion.Minor == hotfixVersion.Minor))
                        {
                            return new ValidationResult { Message = string.Format(ResHelper.GetString("stepmodifyfolder_upgradesameversion")), Status = ValidationStatusEnum.Fatal };
                        }
                        else if ((targetVersion.Major != 8) || (targetVersion.Minor != 2))
                        {
                            return new ValidationResult { Message = string.Format(ResHelper.GetString("stepmodifyfolder.wrongupgradeversion"), "8.2"), Status = ValidationStatusEnum.Fatal };
                        }
                    }
                    else
                    {
                        // Check errors from SQL and DLL version
                        if (!string.IsNullOrEmpty(targetVersion.ErrorMessage))
                        {
                            return new ValidationResult { Message = targetVersion.ErrorMessage, Status = ValidationStatusEnum.Fatal };
                        }
                        else if (!string.IsNullOrEmpty(hotfixVersion.ErrorMessage))
                        {
                            return new ValidationResult { Message = hotfixVersion.ErrorMessage, Status = ValidationStatusEnum.Fatal };
                        }
                        else
                        {
                            try
                            {
                                // Check the DLL version
                                if (!targetVersion.VersionInitialized)
                                {
                                    return new ValidationResult { Message = ResHelper.GetString("stepmodifyfolder.missingkenticopart") };
                                }
                                else if (targetVersion.MainVersion != hotfixVersion.MainVersion)
                                {
                                    return new ValidationResult { Message = string.Format(ResHelper.GetString("stepmodifyfolder.wrongmajorversion")), Status = ValidationStatusEnum.Fatal };
                                }
                                else if (hotfixVersion.Hotfix < targetVersion.Hotfix)
                                {
                                    return new ValidationResult { Message = ResHelper.GetString("stepmodifyfolder.downgradeattempt"), Status = ValidationStatusEnum.Fatal };
                                }
                            }
                            catch (Exception ex)
                            {
                                return new ValidationResult { Message = ex.Message };
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                return new ValidationResult { Message = string.Format("{0}: {1}", origin, ex.Message) };
            }
        }


        /// <summary>
        /// Returns true if item is contained in items
        /// </summary>
        /// <param name="item">Item to find</param>
        /// <param name="items">Items</param>
        public static bool IsInItems(HotFixItemsEnum item, HotFixItemsEnum items)
        {
            // Flag test: true only when every bit of item is set in items; None is always
            // contained.
            return ((items & item) == item);
        }


        /// <summary>
        /// Returns available items for specified path to hotfix files.
        /// </summary>
        /// <param name="pathToHotfix">Path to hotfix files</param>
        public static HotFixItemsEnum GetAvailableItems(String pathToHotfix)
        {
            HotFixItemsEnum items = HotFixItemsEnum.None;

            foreach (HotFixItemsEnum item in DefaultPaths.Keys)
            {
                FromToItem path = GetPath(item);
                string testingFolder = Path.Combine(pathToHotfix, path.FromPath);
                if (Directory.Exists(testingFolder) && Directory.GetFileSystemEntries(testingFolder).Any())
                {
                    items |= item;
                }
            }


            return items;
        }


        /// <summary>
        /// Returns installable items for specified path to web project.
        /// </summary>
        /// <param name="pathToWebsite">Path to web project</param>
        public static HotFixItemsEnum GetInstallableItems(String pathToWebsite)
        {
            // SQL scripts, CMS files and setup files are always installable; source files only for
            // source-code projects.
            HotFixItemsEnum items = HotFixItemsEnum.SQLScript | HotFixItemsEnum.CMS;
            WebProjectInfo webProject = new WebProjectInfo(pathToWebsite);
            if (webProject.IsSourceCode)
            {
                items |= HotFixItemsEnum.Source;
            }

            items |= HotFixItemsEnum.SetupFiles;

            return items;
        }


        /// <summary>
        /// Returns list of paths by specified items
        /// </summary>
        /// <param name="items">Required items</param>
        /// <param name="baseSrcPath">Base source path to replace</param>
        /// <param name="baseDstPath">Base destination path to replace</param>
        /// <param name="isDeploymentMode">Indicates whether upgrade is performed in deployment mode</param>
        public static List<FromToItem> GetPaths(HotFixItemsEnum items, String baseSrcPath, String baseDstPath, bool isDeploymentMode)
        {
            List<FromToItem> result = new List<FromToItem>(DefaultPaths.Count);
            foreach (HotFixItemsEnum item in DefaultPaths.Keys)
            {
                // Setup files are excluded here even when selected.
                if (IsInItems(item, items) && (item != HotFixItemsEnum.SetupFiles))
                {
                    FromToItem path = GetPath(item);
                    result.Add(new FromToItem(Path.Combine(baseSrcPath, path.FromPath), Path.Combine(baseDstPath, path.ToPath)));
                }
            }

            return result;
        }


        /// <summary>
        /// Returns a list of source-target directories for copying of DLL binaries to the web application project
        /// </summary>
        /// <param name="version">Version of the source DLLs</param>
        /// <param name="baseSrcPath">Base source path where to search for source DLLs</param>
        /// <param name="webProjectInfo">Web project to get the list of binary directories for</param>
        /// <returns>a list of source-target directories for copying of DLL binaries to the web application project if successful, otherwise null</returns>
        public static List<FromToItem> GetDllPaths(VersionEnum? version, string baseSrcPath, IWebProjectInfo webProjectInfo)
        {
            List<FromToItem> result = null;

            // version.ToString() gives an empty string for null, so the HasValue check is what
            // rejects a missing version.
            string sourceDllsDirectory = Path.Combine(baseSrcPath, @"DLLs", version.ToString());
            if (Directory.Exists(sourceDllsDirectory) && version.HasValue)
            {
                result = new List<FromToItem>();

                string binDirectory = Path.Combine(webProjectInfo.SolutionPath, @"CMS\bin");
                string libDirectory = Path.Combine(webProjectInfo.SolutionPath, "Lib");

                result.Add(new FromToItem(sourceDllsDirectory, binDirectory));
                // Source-code projects do not get the base DLLs copied into Lib.
                if (!webProjectInfo.IsSourceCode)
                {
                    result.Add(new FromToItem(sourceDllsDirectory, libDirectory));
                }

                // Copy libraries from subfolders to both bin and Lib directories
                foreach (string subfolder in new[] { "Lib", "MVC", "Azure" })
                {
                    string sourceSubfolder = Path.Combine(sourceDllsDirectory, subfolder);
                    if (Directory.Exists(sourceSubfolder))
                    {
                        result.Add(new FromToItem(sourceSubfolder, binDirectory));
                        // Lib subfolder contents go to the root of Lib; MVC and Azure keep their
                        // own subfolder under Lib.
                        result.Add(new FromToItem(sourceSubfolder, Path.Combine(libDirectory, (subfolder != "Lib") ? subfolder : "")));
                    }
                }

                string thirdPartyDirectory = Path.Combine(sourceDllsDirectory, "ThirdParty");
                if (Directory.Exists(thirdPartyDirectory))
                {
                    result.Add(new FromToItem(thirdPartyDirectory, binDirectory));
                    if (!webProjectInfo.IsSourceCode)
                    {
                        result.Add(new FromToItem(thirdPartyDirectory, libDirectory));
                    }
                }

                if (webProjectInfo.IsWebApplication)
                {
                    string appDirectory = Path.Combine(sourceDllsDirectory, "App");
                    if (Directory.Exists(appDirectory))
                    {
                        result.Add(new FromToItem(appDirectory, binDirectory));
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Runs an SQL script from a specific file, and returns an error message if an error occurs
        /// </summary>
        /// <param name="fileName">File to be run as a script</param>
        /// <param name="connString">Database connection string</param>
        /// <param name="defaultUICulture">Optional. When specified and different from the original source file a new Culture is added.</param>
        /// <param name="messageLog">Message log</param>
        /// <returns>An error message if an error occurs, null otherwise</returns>
        public static string RunSQLScript(string fileName, string connString, string defaultUICulture, IMessageLog messageLog)
        {
            if (!File.Exists(fileName))
            {
                return ResHelper.GetString("steplog.sqlfilemissing", fileName);
            }

            // Progress is only reported while an upgrade package is present.
            bool isUpgrade = HotfixFilesHelper.UpgradeInfoExists(CurrentInstaller.SourcePath);
            using (GeneralConnection conn = ConnectionHelper.GetConnection(connString))
            {
                IList<string> queries = GetPreparedQueryParts(fileName, defaultUICulture, conn);

                try
                {
                    // Update UI in proper intervals (but minimally each 10%)
                    int itemsCount = queries.Count;
                    var progressIncrement = 10;
                    // With fewer than 10 queries the interval is 0, so every query reports until
                    // 100% is reached.
                    var progressIncrementInterval = itemsCount / 10;
                    var nextInterval = progressIncrementInterval;
                    for (int i = 0; i < itemsCount; i++)
                    {
                        string query = queries[i];

                        try
                        {
                            RunSQLCommand(query, conn);
                        }
                        catch (Exception ex)
                        {
                            messageLog.LogError(ResHelper.GetString("steplog.sqlfailed", ex.Message), ex, EventTypeEnum.Error);
                            messageLog.LogError(query, null, EventTypeEnum.Error);
                        }

                        // Report progress in intervals when upgrading
                        if (isUpgrade && i >= nextInterval && progressIncrement < 100)
                        {
                            messageLog.LogEvent(ResHelper.GetString("install.sqlscriptstep", progressIncrement), EventTypeEnum.Data);

                            nextInterval += progressIncrementInterval;
                            progressIncrement += 10;
                        }
                    }
                }
                catch (Exception queryEx)
                {
                    return queryEx.Message;
                }
            }


            return null;
        }


        /// <summary>
        /// Executes SQL scripts from specified fixes and checks its return values.
        /// </summary>
        /// <param name="scripts">SQL scripts settings</param>
        /// <param name="defaultUICulture">Default UI culture</param>
        /// <param name="messageLog">Message log</param>
        public static void RunSQLScripts(SQLSettings scripts, string defaultUICulture, IMessageLog messageLog)
        {
            foreach (SQLScript script in scripts.Scripts)
            {
                string sqlFile = Path.GetFileName(script.SQLFilePath);
                messageLog.LogEvent(ResHelper.GetString("install.runningsqlscript", sqlFile), EventTypeEnum.Data);

                // Run SQL command
                string error = RunSQLScript(script.SQLFilePath, script.ConnectionString, defaultUICulture, messageLog);

                if (String.IsNullOrEmpty(error))
                {
                    // No error, query was successful
                    messageLog.LogEvent(ResHelper.GetString("install.sqlscriptapplied"), EventTypeEnum.Data);
                }
                else
                {
                    // Error, writes the error message to the output
                    messageLog.LogError(error, null, EventTypeEnum.Error);
                }
            }
        }


        /// <summary>
        /// Checks source DLL and target DLL version and return output sourceVersion and targetVersion
        /// </summary>
        /// <param name="sourcePath">Source path</param>
        /// <param name="setupFilesPath">Setup files path (target)</param>
        /// <param name="sourceVersion">This output is filled with source DLL version, if error occurs in version detection, this contains value of <see cref="CMSVersion.ErrorMessage"/></param>
        /// <param name="targetVersion">This output is filled with target DLL version, if error occurs in version detection, this contains value of <see cref="CMSVersion.ErrorMessage"/></param>
        public static bool CheckSourceAndTargetDLLVersion(string sourcePath, string setupFilesPath, out InstallationHelper.CMSVersion sourceVersion, out InstallationHelper.CMSVersion targetVersion)
        {
            targetVersion = InstallationHelper.CMSFilesHelper.GetTargetVersion(setupFilesPath, "bin");
            sourceVersion = InstallationHelper.CMSFilesHelper.GetTargetVersion(sourcePath, DEFAULT_DLL_DIRECTORY);

            // True only when both versions were detected and share the same main version.
            return targetVersion.VersionInitialized && sourceVersion.VersionInitialized && InstallationHelper.CMSVersion.HaveEqualMainVersions(sourceVersion, targetVersion);
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Returns default path for given item
        /// </summary>
        /// <param name="item">Item</param>
        private static FromToItem GetPath(HotFixItemsEnum item)
        {
            FromToItem from = null;
            if (DefaultPaths.ContainsKey(item))
            {
                from = DefaultPaths[item];
                // Without a setup path the ##SETUP## placeholder stays in the target path.
                if (!String.IsNullOrEmpty(CurrentInstaller.SetupPath))
                {
                    from = new FromToItem(from.FromPath, from.ToPath.Replace("##SETUP##", CurrentInstaller.SetupPath));
                }
            }

            return from;
        }


        private static IList<string> GetPreparedQueryParts(string fileName, string defaultUICulture, IDataConnection connection)
        {
            string query = File.ReadAllText(fileName);

            // Handle custom schemas
            {
                // A null schema is treated as dbo, so scripts stay unchanged for dbo databases.
                var dbSchema = SqlInstallationHelper.GetCurrentDefaultSchema(connection) ?? "dbo";

                if (!string.IsNullOrEmpty(dbSchema) && (dbSchema != "dbo"))
                {
                    // Bracketed [dbo]. is replaced first; the regex then catches bare dbo. after
                    // line start, whitespace or an opening parenthesis, leaving names like xdbo.
                    // alone.
                    query = query.Replace("[dbo].", $"[{dbSchema}].");

                    var r = new Regex(@"(?<leadingchar>^|\s|\()dbo\.", RegexOptions.Multiline);
                    query = r.Replace(query, match => match.Groups["leadingchar"].Value + "[" + dbSchema + "].");
                }                
            }

            if (!String.IsNullOrEmpty(defaultUICulture))
            {
                // Only an exact match of this statement is rewritten; the culture value is
                // inserted unescaped.
                query = query.Replace("SET @cultureCode = 'en-US';", $"SET @cultureCode = '{defaultUICulture}';");
            }
                
            // Split the SQL query by GO delimiters
            string[] queries = query.Split(new[] { "GO" + Environment.NewLine, "GO\n" }, StringSplitOptions.RemoveEmptyEntries);
            return queries;
        }


        private static void RunSQLCommand(string text, IDataConnection connection)
        {
            int begin = text.IndexOf(CMS_BEGINLOOP, StringComparison.Ordinal);

            // Check if there is loop inside
            if (begin >= 0)
            {
                // The loop body is the text between the markers; anything outside them in this
                // batch is not run.
                begin += CMS_BEGINLOOP.Length;
                int end = text.IndexOf(CMS_ENDLOOP, begin, StringComparison.Ordinal);

                if (end >= begin)
                {
                    text = text.Substring(begin, end - begin);

                    // Run query until it returns 0
                    while (connection.ExecuteNonQuery(text, queryType: QueryTypeEnum.SQLQuery) > 0)
                    {
                    }

                    return;
                }
            }

            // Run query only once
            connection.ExecuteNonQuery(text, queryType: QueryTypeEnum.SQLQuery);
        }

        #endregion
    }


    /// <summary>
    /// Selectable process entry
    /// </summary>
    public class SelectableProcessEntry : ProcessEntry
    {
        #region "Properties"

        /// <summary>
        /// Indicates if process is selected for detection
        /// </summary>
        public bool Selected { get; set; }

        #endregion
    }
}
