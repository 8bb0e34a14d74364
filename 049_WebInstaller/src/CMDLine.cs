/*
 * Runs the installer from the command line in one of two modes chosen by Parse: applying an XML
 * settings file, or writing a text file of content hashes for a folder tree. In settings mode,
 * LoadXML reads and validates the file and translates its values into properties on the Installer
 * created in Run. It then checks the chosen components against those available and starts either a
 * new installation or a modification of an existing one. Errors found after the progress log
 * exists are logged and e-mailed through LogError and returned as "*", which Run treats as already
 * reported. Earlier errors come back as text, which Run prints.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Data;

using CMS.DataEngine;
using CMS.WinServiceEngine;
using InstallationHelper;
using WinInstallerHelper;

using LocationEnum = WinInstallerHelper.LocationEnum;
using SQLAuthenticationEnum = WinInstallerHelper.SQLAuthenticationEnum;
using SQLOperationEnum = WinInstallerHelper.SQLOperationEnum;

namespace WebInstaller
{
    /// <summary>
    /// Class for command line update installation
    /// </summary>
    public class CmdLine
    {
        #region "Variables"

        /// <summary>
        /// Installer
        /// </summary>
        private Installer install = null;


        /// <summary>
        /// Path to the .xml file with installation settings
        /// </summary>
        private string xmlFilePath = null;


        /// <summary>
        /// Path to the folders containting files that should be hashed
        /// </summary>
        private string searchPath = null;


        /// <summary>
        /// Indicates if files hashing is required
        /// </summary>
        private bool generateHash = false;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Main method, run the app
        /// </summary>
        /// <param name="args">Arguments</param>
        public void Run(string[] args)
        {
            // The installer must exist before LoadXML runs, because LoadXML reads the available
            // components through install.InstallerHelper and sets the installer's properties.
            install = new Installer();

            // Parse command-line
            if (Parse(args))
            {
                if (!generateHash)
                {
                    // Load and parse settings
                    string message = LoadXML(xmlFilePath);

                    // If there was an error
                    if (!String.IsNullOrEmpty(message) && !message.StartsWith("*"))
                    {
                        // A message starting with "*" means LoadXML has already logged the
                        // failure. Only errors from before the log existed, such as a file that
                        // cannot be loaded, are printed here.
                        Console.WriteLine(ResHelper.GetString("main.malformedxml"));
                        Console.WriteLine(String.Format(ResHelper.GetString("main.errormessage"), message));
                    }
                }
                else
                {
                    // The last argument is one less than the search path length, so the cut keeps
                    // the path's final character. For example, with search path C:\site\ (length
                    // 8) remove is 7, and C:\site\a.txt is written as \a.txt.
                    GenerateFilesHash(searchPath, xmlFilePath, searchPath.Length - 1);
                    Console.WriteLine("Done");
                }
            }
        }


        /// <summary>
        /// Parse the command line
        /// </summary>
        /// <returns>True if no error</returns>
        private bool Parse(string[] args)
        {
            // Set when the previous argument was -s, so the next argument that matches no option
            // is taken as the settings file path. A trailing -s with nothing after it leaves the
            // path unset.
            bool setXmlFile = false;

            foreach (string arg in args)
            {
                // Matching ignores case because each argument is lowered first. Arguments that
                // match no option and do not follow -s are skipped.
                switch (arg.ToLower())
                {
                    case "help":
                    case "h":
                    case "-?":
                    case "-help":
                    case "-h":
                    case "/?":
                    case "/h":
                        // Help ends parsing at once with false, so Run does nothing more even if
                        // the other arguments were valid.
                        PrintHelp(); return false;

                    case "-s":
                        setXmlFile = true;
                        break;

                    case "-g":
                        generateHash = true;
                        // Hash mode needs exactly three arguments and reads them by position, not
                        // by what follows -g: args[1] is the output file and args[2] is the folder
                        // to scan.
                        if (args.Length == 3)
                        {
                            xmlFilePath = args[1];
                            searchPath = args[2];
                            return true;
                        }
                        // With any other argument count, help is printed and Parse returns false,
                        // so Run skips all work.
                        PrintHelp();
                        return false;

                    default:
                        if (setXmlFile)
                        {
                            xmlFilePath = arg;
                            setXmlFile = false;
                        }
                        break;
                }
            }

            // The settings file check applies only in settings mode. An empty path or a file that
            // does not exist prints a message and fails.
            if (!generateHash)
            {
                if (String.IsNullOrEmpty(xmlFilePath) || !File.Exists(xmlFilePath))
                {
                    Console.WriteLine(ResHelper.GetString("main.xmlfilemissing"));
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Helper method to print the options
        /// </summary>
        private void PrintHelp()
        {
            string[] help = new string[]
            {
                "",
                "Parameters: ",
                " -s <file>  XML file"
            };

            foreach (string line in help)
            {
                Console.WriteLine(line);
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Retrieves IIS path for given user friendly name
        /// </summary>
        private string GetIISPath(string userFriendlyIISPath)
        {
            string IISPath = null;
            // Sites are read from the local machine. Each row supplies a SiteName and an IISPath
            // column.
            DataTable sites = InstallationHelper.IISHelper.GetWebSites("localhost");
            if ((sites != null) && (sites.Rows != null) && (sites.Rows.Count > 0))
            {
                // Both sides are lowered, so matching ignores case. The loop does not stop at a
                // match, so the last matching row wins. With no sites or no match, the method
                // returns null.
                userFriendlyIISPath = userFriendlyIISPath.ToLower();
                foreach (DataRow website in sites.Rows)
                {
                    if (Convert.ToString(website["SiteName"]).ToLower() == userFriendlyIISPath)
                    {
                        IISPath = Convert.ToString(website["IISPath"]);
                    }
                }
            }
            return IISPath;
        }


        /// <summary>
        /// Load XML <br />
        /// If success, then SET instalation settings<br />
        /// </summary>
        /// <param name="xmlsettings">FullName / Path of the XML file with installation settings, return null if success or ERROR message</param>
        private string LoadXML(string xmlsettings)
        {
            // Load environment settings
            SilentInstallHelper sih = new SilentInstallHelper();
            // A load error is returned without the "*" marker because the progress log that
            // LogError needs does not exist yet. Run prints the message instead.
            string message = sih.LoadSettingsFromFile(xmlsettings);
            if (!String.IsNullOrEmpty(message))
            {
                return message;
            }

            // Init log
            SilentProgressLog spl = new SilentProgressLog(sih.SilentInfo.Log, sih.SilentInfo.LogFile, sih.SetupInfo.SetupFolder,
                                                        sih.SilentInfo.ShowProgress == ShowProgressEnum.Console, sih.NotificationInfo.Enabled, 
                                                        sih.NotificationInfo.From, sih.NotificationInfo.To, sih.NotificationInfo.Subject, 
                                                        sih.NotificationInfo.Server, sih.NotificationInfo.UserName, 
                                                        sih.NotificationInfo.Password, sih.NotificationInfo.SSL, 
                                                        sih.NotificationInfo.AttachLogFile);

            // From this point, each failure goes to the progress log and notification e-mail and
            // returns "*".
            message = sih.ValidateSettings();
            if (!String.IsNullOrEmpty(message))
            {
                LogError(spl, message);
                return "*";
            }

            #region "Settings loaded, translate to the installer format"

            // Version
            VersionEnum version = VersionEnum.VS2008;
            // An Azure project forces .NET 4.0 whatever the file says. The switch below then picks
            // VS2010Azure and sets the location to Visual Studio.
            ProjectTypeEnum projectType = GetProjectTypeEnum(sih.SetupInfo.WebProject);
            if (projectType == ProjectTypeEnum.WindowsAzure)
            {
                sih.SetupInfo.NET = "4.0";
            }

            // A NET value other than 3.5 or 4.0 keeps the VS2008 default.
            switch (sih.SetupInfo.NET)
            {
                case "3.5":
                    version = VersionEnum.VS2008;
                    break;

                case "4.0":
                    version = VersionEnum.VS2010;
                    if (projectType == ProjectTypeEnum.WindowsAzure)
                    {
                        version = VersionEnum.VS2010Azure;
                        sih.IISInfo.Location = LocationEnum.VisualStudio;
                    }
                    break;
            }

            // Target location
            TargetLocationEnum targetLocEnum = TargetLocationEnum.LocalIIS;
            // For Azure projects, Location has already been replaced above, so this switch sees
            // VisualStudio. A value not listed keeps LocalIIS.
            switch (sih.IISInfo.Location)
            {
                case LocationEnum.LocalIIS:
                    targetLocEnum = TargetLocationEnum.LocalIIS;
                    break;

                case LocationEnum.VisualStudio:
                    targetLocEnum = TargetLocationEnum.VisualStudio;
                    break;

                case LocationEnum.RemoteIIS:
                    targetLocEnum = TargetLocationEnum.Remote;
                    break;

                case LocationEnum.ModifyInstallation:
                    targetLocEnum = TargetLocationEnum.ModifyInstallation;
                    break;
            }

            // App pool
            InstallerAppPoolEnum poolEnum = InstallerAppPoolEnum.Integrated;
            // Default is treated the same as Integrated, matching the value chosen before the
            // switch.
            switch (sih.IISInfo.AppPool)
            {
                case WinInstallerHelper.AppPoolEnum.Integrated:
                case WinInstallerHelper.AppPoolEnum.Default:
                    poolEnum = InstallerAppPoolEnum.Integrated;
                    break;
                case WinInstallerHelper.AppPoolEnum.Classic:
                    poolEnum = InstallerAppPoolEnum.Classic;
                    break;
            }

            // Target folder
            string targetDir = sih.IISInfo.TargetFolder;

            // IIS site name + IIS path
            string siteName = sih.IISInfo.Website;
            // The site name from the file is turned into an IIS path by GetIISPath. The check
            // below runs for every target location and stops the run when no site matches.
            string IISPath = GetIISPath(siteName);
            bool rootInstalation = sih.IISInfo.RootFolder;

            if (String.IsNullOrEmpty(IISPath))
            {
                LogError(spl, "Unable to retrieve target IIS path (web site not found)");
                return "*";
            }

            // Connection string
            string connStr = CMS.DatabaseHelper.CMSDatabaseHelper.GetConnectionString(sih.SQLInfo.Authentication == SQLAuthenticationEnum.SQLServerAuthentication, sih.SQLInfo.Server, "", sih.SQLInfo.SqlName, sih.SQLInfo.SqlPassword);

            // Connection string for the database
            string connStrDB = CMS.DatabaseHelper.CMSDatabaseHelper.GetConnectionString(sih.SQLInfo.Authentication == SQLAuthenticationEnum.SQLServerAuthentication, sih.SQLInfo.Server, sih.SQLInfo.Database, sih.SQLInfo.SqlName, sih.SQLInfo.SqlPassword);

            // Get lists of available components
            string allSites = install.InstallerHelper.GetListOfSites();
            // The available component lists are read once. They are used both to validate the
            // requested selections and to build the final component string.
            string allModules = install.InstallerHelper.GetListOfModules();
            string allCultures = install.InstallerHelper.GetListOfCultures();
            string allDictionaries = install.InstallerHelper.GetListOfDictionaries();

            // Check components
            message = sih.WebTemplatesInfo.ValidateList(allSites);
            if (!String.IsNullOrEmpty(message))
            {
                LogError(spl, ResHelper.GetString("main.validationwebtemplatesfailed") + Environment.NewLine + message);
                return "*";
            }

            message = sih.ModulesInfo.ValidateList(allModules);
            if (!String.IsNullOrEmpty(message))
            {
                LogError(spl, ResHelper.GetString("main.validationmodulesfailed") + Environment.NewLine + message);
                return "*";
            }

            message = sih.UICulturesInfo.ValidateList(allCultures);
            if (!String.IsNullOrEmpty(message))
            {
                LogError(spl, ResHelper.GetString("main.validationuiculturesfailed") + Environment.NewLine + message);
                return "*";
            }

            message = sih.DictionariesInfo.ValidateList(allDictionaries);
            if (!String.IsNullOrEmpty(message))
            {
                LogError(spl, ResHelper.GetString("main.validationdictionariesfailed") + Environment.NewLine + message);
                return "*";
            }

            // Web sites to import are checked against the same list of available sites as the web
            // templates.
            message = sih.WebSitesInfo.ValidateList(allSites);
            if (!String.IsNullOrEmpty(message))
            {
                LogError(spl, ResHelper.GetString("main.validationwebsitefailed") + Environment.NewLine + message);
                return "*";
            }

            // Create components list
            allSites = sih.WebTemplatesInfo.CombineList(allSites);
            // CombineList turns each validated selection into component text. Sites are taken from
            // the web template selection; WebSitesInfo supplies SitesToImport further down
            // instead.
            allModules = sih.ModulesInfo.CombineList(allModules);
            allCultures = sih.UICulturesInfo.CombineList(allCultures);
            allDictionaries = sih.DictionariesInfo.CombineList(allDictionaries);

            // Components
            string components = install.InstallerHelper.GetComponentsForMinimalInstallation();

            // Each part is joined to the minimal component set with a semicolon. The separator is
            // added even when a part is empty, so an empty site list still adds ";". The cnth
            // component is added only when context help is requested.
            components = components + ";" + allSites;
            components = components + ";" + allModules;
            components = components + ";" + allCultures;
            components = components + ";" + allDictionaries;
            if (sih.SetupInfo.InstallContextHelp)
            {
                components += ";cnth";
            }

            #endregion


            #region "Settings translated, proceed with installation"

            // Init installation settings

            // Destination folder and location
            install.AppPoolMode = poolEnum;
            install.OpenAfterInstall = sih.SetupInfo.OpenAfterInstall;
            // ProjectType is computed again from the same string, so it equals projectType found
            // above, including for Azure.
            install.ProjectType = GetProjectTypeEnum(sih.SetupInfo.WebProject);
            // Only the Continue error policy makes minor errors non-fatal.
            install.IgnoreMinorErrors = (sih.SilentInfo.OnError == OnErrorEnum.Continue);

            // SQL
            install.ModifyExistingDatabase = (sih.SQLInfo.Operation == SQLOperationEnum.UseExisting);

            // Licenses
            install.LicensesToImport = sih.LicensesInfo.GetLicensesList();

            // Sites
            install.SitesToImport = sih.WebSitesInfo.GetTemplatesList();

            // Basic
            install.DatabaseName = sih.SQLInfo.Database;
            // ConnectionString was built with an empty database name and addresses the server
            // only. ConnectionStringDB names the chosen database.
            install.ConnectionString = connStr;
            install.ConnectionStringDB = connStrDB;
            install.DBCollation = sih.SQLInfo.Collation;
            install.DBSchema = sih.SQLInfo.Schema;
            install.Version = version;
            install.Target = targetLocEnum;
            install.TargetDirectory = targetDir;
            install.IISpath = IISPath;
            install.SiteName = siteName;
            install.RootDirInstalation = rootInstalation;
            // The installer reports progress through the same log and notification settings that
            // LogError uses.
            install.ProgressLog = spl;
            install.DeletePreviousIIS = sih.IISInfo.DeleteExisting;
            install.DeletePreviousDatabase = sih.SQLInfo.DeleteExisting;
            install.CheckRequirements = sih.SilentInfo.CheckRequirements;
            install.IncludeHealthMonitoring = sih.SetupInfo.IncludeHealthMonitoring;
            install.IncludeWinServices = sih.SetupInfo.IncludeWinServices;

            #endregion


            #region "Components and dependencies"

            // Validate dependencies
            if (targetLocEnum != TargetLocationEnum.ModifyInstallation)
            {
                // For a new installation, the dependency checks run on the full requested
                // component set.
                if (!install.InstallerHelper.CommunityDependenciesAreValid(components))
                {
                    LogError(spl, ResHelper.GetString("main.communitymodulesdependency"));
                    return "*";
                }

                if (!install.InstallerHelper.OnlineMarketingDependenciesAreValid(components))
                {
                    LogError(spl, ResHelper.GetString("main.onlinemarketingmodulesdependency"));
                    return "*";
                }

                // GetItemsToInstallAndRemove compares the current list with the requested one and
                // fills untouched, addNew and removeOld through ref. On this path only removeOld
                // is used, next to the full components string.
                string oldComponents = install.InstallerHelper.GetComponentsToInstall();
                string untouched = "";
                string removeOld = "";
                string addNew = "";
                WinInstallerHelper.InstallerHelper.GetItemsToInstallAndRemove(oldComponents, components, ref untouched, ref addNew, ref removeOld);

                install.Components = components;
                install.ComponentsToRemove = removeOld;
                install.Install(null);
            }
            else
            {
                // Add hidden selections depending on Community module
                string oldComponents = install.InstallerHelper.GetInstalledComponents(targetDir);
                // When modifying, the current list comes from the components already present in
                // the target folder, not from the installer helper.
                string untouched = "";
                string removeOld = "";
                string addNew = "";
                WinInstallerHelper.InstallerHelper.GetItemsToInstallAndRemove(oldComponents, components, ref untouched, ref addNew, ref removeOld);

                // The dependency checks run on what will remain after the change: the untouched
                // components plus the added ones.
                if (!install.InstallerHelper.CommunityDependenciesAreValid(untouched + ";" + addNew))
                {
                    LogError(spl, ResHelper.GetString("main.communitymodulesdependency"));
                    return "*";
                }

                if (!install.InstallerHelper.OnlineMarketingDependenciesAreValid(untouched + ";" + addNew))
                {
                    LogError(spl, ResHelper.GetString("main.onlinemarketingmodulesdependency"));
                    return "*";
                }

                // Modification passes the add, keep and remove lists separately and then calls
                // Uninstall rather than Install.
                install.ComponentsToInstall = addNew;
                install.ComponentsDoNotTouch = untouched;
                install.ComponentsToRemove = removeOld;
                install.Uninstall(null);
            }

            #endregion

            // null tells Run that the settings were applied without a reported error.
            return null;
        }

        #endregion


        #region "Helper methods"

        /// <summary>
        /// Generates hash code for every file. Code is stored in the file with paths
        /// relative to the parameter path.
        /// </summary>
        /// <param name="path">Search path</param>
        /// <param name="outputFile">File to store hashes to</param>
        /// <param name="remove">Number of chars to remove from the full path</param>
        private static void GenerateFilesHash(string path, string outputFile, int remove)
        {
            // A folder that does not exist writes nothing. The tree is walked depth first, with a
            // folder's files written before its subfolders, one line per file in the form
            // relative-path:hash.
            if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path);
                foreach (string file in files)
                {
                    int hash = GetFileHash(file);
                    // AppendAllText adds to an existing output file, so a second run with the same
                    // output file repeats every entry.
                    File.AppendAllText(outputFile, file.Substring(remove, file.Length - remove) + ":" + hash + Environment.NewLine);
                }

                string[] subDirs = Directory.GetDirectories(path);
                foreach (string subDir in subDirs)
                {
                    GenerateFilesHash(subDir, outputFile, remove);
                }
            }
        }


        /// <summary>
        /// Returns hash code for given file
        /// </summary>
        /// <param name="file">File</param>
        private static int GetFileHash(string file)
        {
            if (File.Exists(file))
            {
                // The hash is String.GetHashCode of the whole file read as text. A file that is
                // missing gives 0.
                string input = File.ReadAllText(file);
                return input.GetHashCode();
            }

            return 0;
        }


        /// <summary>
        /// Converts the given project type as string to enumeration object.
        /// </summary>
        /// <param name="type">Project type as string</param>
        private static ProjectTypeEnum GetProjectTypeEnum(string type)
        {
            // Matching ignores case. Any value other than the two listed, including WebSite, gives
            // WebSite. A null type throws when ToLower is called.
            switch (type.ToLower())
            {
                case "webapplication":
                    return ProjectTypeEnum.WebApplication;

                case "windowsazure":
                    return ProjectTypeEnum.WindowsAzure;

                default:
                    return ProjectTypeEnum.WebSite;
            }
        }


        /// <summary>
        /// Logs error and sends notification email of it
        /// </summary>
        /// <param name="spl">Messagelogger</param>
        /// <param name="message">Error to log</param>
        private static void LogError(SilentProgressLog spl, string message)
        {
            // The error is written to the progress log first and then sent as a notification
            // e-mail.
            spl.LogEvent(message);
            spl.SendNotificationEmail(message, false);
        }

        #endregion
    }
}
