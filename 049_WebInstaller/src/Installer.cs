using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

using CMS.Base;
using CMS.WinServiceEngine;
using InstallationHelper;
using WebInstaller;

using ProjectTypeEnum = WebInstaller.ProjectTypeEnum;

namespace WinInstallerHelper
{
    /// <summary>
    /// Installation engine of the web installer. The wizard steps and the command line fill its
    /// settings; Install copies the web project that ships beside the installer (folder CMS) with the
    /// chosen components to the target, writes the connection string and the application settings
    /// into its web.config, creates the database and, for a local IIS target, the application pool
    /// and the virtual directory. Uninstall modifies an existing installation: it removes and adds
    /// components.
    /// </summary>
    public class Installer
    {
        #region "Properties"

        private Guid mApplicationGuid;

        // Components (';'-separated code names)
        public string Components { get; set; }
        public string ComponentsToInstall { get; set; }
        public string ComponentsToRemove { get; set; }
        public string ComponentsDoNotTouch { get; set; }

        // Target
        public TargetLocationEnum Target { get; set; }
        public string TargetDirectory { get; set; }
        public string TargetSolutionFile { get; set; }
        public string TargetWebConfigFile { get; set; } = "web.config";
        public string URLtoSite { get; set; }
        public VersionEnum Version { get; set; } = VersionEnum.VS2010;
        public ProjectTypeEnum ProjectType { get; set; }
        public bool ModifyCurrentInstallation { get; set; }
        public IISVersionEnum RemoteIISVersion { get; set; } = IISVersionEnum.IIS7;
        public InstallerAppPoolEnum AppPoolMode { get; set; }

        // IIS
        public string IISpath { get; set; }
        public string SiteName { get; set; } = "Default Web Site";
        public bool RootDirInstalation { get; set; }
        public bool DeletePreviousIIS { get; set; }
        public bool OpenAfterInstall { get; set; }

        // Database
        public string DatabaseName { get; set; }
        public string ConnectionString { get; set; }
        public string ConnectionStringDB { get; set; }
        public string DBCollation { get; set; }
        public string DBSchema { get; set; }
        public bool ModifyExistingDatabase { get; set; }
        public bool DeletePreviousDatabase { get; set; }

        // Imports
        public ArrayList LicensesToImport { get; set; }
        public ArrayList SitesToImport { get; set; }

        // Options
        public bool IncludeHealthMonitoring { get; set; }
        public bool IncludeWinServices { get; set; }
        public bool DoNotOverwriteInstallation { get; set; }
        public bool IgnoreMinorErrors { get; set; }
        public bool CheckRequirements { get; set; }

        /// <summary>
        /// The web project that is installed.
        /// </summary>
        public string SourceDirectory { get; private set; }

        public InstallerHelper InstallerHelper { get; set; }
        public IProgressLog ProgressLog { get; set; }

        #endregion


        /// <summary>
        /// Creates the engine over the web project in the folder CMS beside the installer.
        /// </summary>
        public Installer()
        {
            SourceDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CMS");
            InstallerHelper = new InstallerHelper(SourceDirectory);
        }


        #region "Install"

        /// <summary>
        /// Installs a new instance; true on success.
        /// </summary>
        /// <param name="ui">Asks the user to confirm the web server changes; null in a silent run</param>
        public bool Install(InstallerUserInterface ui)
        {
            try
            {
                Log("installer.preparing");
                if (!Directory.Exists(SourceDirectory))
                {
                    Log("installer.sourcedirdoesnotexist", SourceDirectory);
                    return false;
                }

                if (CheckRequirements && (Version != VersionEnum.VS2008) && !IISHelper.NET40Installed())
                {
                    Log("install.net40required");
                    return false;
                }

                // Plan and confirm the web server changes
                string virtualDir = RootDirInstalation ? "" : Path.GetFileName(TargetDirectory.TrimEnd(Path.DirectorySeparatorChar));
                if (Target == TargetLocationEnum.LocalIIS)
                {
                    ArrayList changes = new ArrayList();
                    if (IISHelper.VirtualDirectoryExistIIS7(virtualDir, SiteName))
                    {
                        if (DeletePreviousIIS)
                        {
                            changes.Add(String.Format(ResHelper.GetString("install.deletingpreviousvirtdirsetdelete"), virtualDir));
                        }
                        else
                        {
                            virtualDir = IISHelper.GetVirtualDirectoryNameForIIS7(virtualDir, SiteName);
                        }
                    }
                    if (!RootDirInstalation)
                    {
                        changes.Add(String.Format(ResHelper.GetString("installer.createvirtualdir"), virtualDir, SiteName, TargetDirectory));
                    }
                    if ((ui != null) && !ui.ConfirmIISChanges(changes))
                    {
                        Log("installer.cancelled");
                        return false;
                    }
                }

                // Files
                Log("installer.copyingfiles");
                ProgressLog.SetProgress(10);
                string components = Components ?? InstallerHelper.GetComponentsToInstall();
                CopyDirectory(SourceDirectory, TargetDirectory, true, Path.Combine(SourceDirectory, InstallerHelper.COMPONENTS_FOLDER));
                AddComponents(components, true);
                SaveComponents(components);
                TargetSolutionFile = FindSolutionFile();
                Log("installer.copyingfilesdone");
                ProgressLog.SetProgress(50);

                // web.config
                string appName = String.IsNullOrEmpty(virtualDir) ? SiteName : virtualDir;
                if (!WriteWebConfig(appName) && !IgnoreMinorErrors)
                {
                    return false;
                }

                // Database
                if (!String.IsNullOrEmpty(DatabaseName) && !CreateDatabase() && !IgnoreMinorErrors)
                {
                    return false;
                }
                ProgressLog.SetProgress(80);

                // Web server
                URLtoSite = "http://localhost/" + virtualDir;
                if (Target == TargetLocationEnum.LocalIIS)
                {
                    if (DeletePreviousIIS && IISHelper.VirtualDirectoryExistIIS7(virtualDir, SiteName))
                    {
                        IISHelper.DeleteVDIIS7(SiteName, virtualDir);
                    }
                    if (!RootDirInstalation)
                    {
                        string netVersion = IISHelper.GetFrameworkVersion(Version == VersionEnum.VS2008 ? "vs2008" : "vs2010");
                        IISHelper.CreateVDIIS7(SiteName, TargetDirectory, virtualDir, IISHelper.CreateAppPool, AppPoolMode == InstallerAppPoolEnum.Classic, netVersion);
                        Log("install.virtdircreated", virtualDir);
                    }

                    if (OpenAfterInstall)
                    {
                        Process.Start(URLtoSite);
                    }
                }

                if (IncludeWinServices && !InstallWinServices() && !IgnoreMinorErrors)
                {
                    return false;
                }

                ProgressLog.SetProgress(100);
                Log("installer.donesuccessfully");
                ProgressLog.SendNotificationEmail(ResHelper.GetString("installer.donesuccessfully"), false);
                return true;
            }
            catch (Exception ex)
            {
                Log("installer.unhandledexceptionoccured", ex.Message);
                ProgressLog.SendNotificationEmail(ex.Message, false);
                return false;
            }
        }


        /// <summary>
        /// Modifies the installation in TargetDirectory: removes ComponentsToRemove, adds
        /// ComponentsToInstall and keeps ComponentsDoNotTouch; true on success.
        /// </summary>
        /// <param name="ui">Asks the user; null in a silent run</param>
        public bool Uninstall(InstallerUserInterface ui)
        {
            try
            {
                Log("installer.modifyingmainproject");
                foreach (string component in Split(ComponentsToRemove))
                {
                    string folder = InstallerHelper.GetComponentFolder(component);
                    if (Directory.Exists(folder))
                    {
                        Log("installer.removingfiles", component);
                        foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                        {
                            File.Delete(Path.Combine(TargetDirectory, file.Substring(folder.Length + 1)));
                        }
                    }
                }

                AddComponents(ComponentsToInstall, !DoNotOverwriteInstallation);
                SaveComponents(ComponentsDoNotTouch + ";" + ComponentsToInstall);

                ProgressLog.SetProgress(100);
                Log("installer.modifyingmainprojectfinished");
                ProgressLog.SendNotificationEmail(ResHelper.GetString("installer.modifyingmainprojectfinished"), false);
                return true;
            }
            catch (Exception ex)
            {
                Log("installer.unhandledexceptionoccured", ex.Message);
                ProgressLog.SendNotificationEmail(ex.Message, false);
                return false;
            }
        }

        #endregion


        #region "Steps"

        /// <summary>
        /// Copies the files of the components that the source holds over the target.
        /// </summary>
        private void AddComponents(string components, bool overwrite)
        {
            foreach (string component in Split(components))
            {
                string folder = InstallerHelper.GetComponentFolder(component);
                if (Directory.Exists(folder))
                {
                    CopyDirectory(folder, TargetDirectory, overwrite, null);
                }
            }
        }


        /// <summary>
        /// Copies the folder's files and subfolders, except the excluded folder.
        /// </summary>
        private void CopyDirectory(string source, string target, bool overwrite, string excluded)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                string targetFile = Path.Combine(target, Path.GetFileName(file));
                if (overwrite || !File.Exists(targetFile))
                {
                    File.Copy(file, targetFile, true);
                }
            }

            foreach (string dir in Directory.GetDirectories(source))
            {
                if (!String.Equals(dir, excluded, StringComparison.OrdinalIgnoreCase))
                {
                    CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)), overwrite, excluded);
                }
            }
        }


        /// <summary>
        /// Writes the list of the installed components into the target.
        /// </summary>
        private void SaveComponents(string components)
        {
            string file = Path.Combine(TargetDirectory, InstallerHelper.INSTALLED_COMPONENTS_FILE);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, String.Join(";", Split(components)));
        }


        /// <summary>
        /// Name of the solution file of the web project, if it has one.
        /// </summary>
        private string FindSolutionFile()
        {
            string[] solutions = Directory.GetFiles(TargetDirectory, "*.sln");
            return (solutions.Length > 0) ? Path.GetFileName(solutions[0]) : null;
        }


        /// <summary>
        /// Writes the connection string and the application name and GUID into web.config.
        /// </summary>
        private bool WriteWebConfig(string appName)
        {
            string path = Path.Combine(TargetDirectory, TargetWebConfigFile);
            Log("installer.writingconnectionstringtowebconfig");
            try
            {
                WebConfigManager config = new WebConfigManager();
                config.LoadConfig(path);
                mApplicationGuid = Guid.NewGuid();
                bool written = config.SetSettingsValue("CMSApplicationName", appName)
                               && config.SetSettingsValue("CMSApplicationGuid", mApplicationGuid.ToString());
                if (!String.IsNullOrEmpty(DatabaseName))
                {
                    written &= config.SetConnectionString("CMSConnectionString", ConnectionStringDB);
                }
                config.SaveConfig(path);
                if (!written)
                {
                    Log("installer.writingconnectionstringtowebconfigfailed");
                }
                return written;
            }
            catch (Exception ex)
            {
                Log("installer.writingconnectionstringtowebconfigfailed", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Installs the Windows services of the installed web project's services definition.
        /// </summary>
        private bool InstallWinServices()
        {
            Log("installer.installingwinservices");
            try
            {
                SystemContext.WebApplicationPhysicalPath = TargetDirectory;
                CMS.Helpers.SystemHelper.SetApplicatioGuid(mApplicationGuid);
                WinServiceHelper.ClearServicesDefinition();
                foreach (WinServiceItem item in WinServiceHelper.ServicesDefinition)
                {
                    ServiceManager.InstallOrUninstall(item.AssemblyName, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("installer.failedinstallservices", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Creates the database on the server of ConnectionString (or uses the existing one).
        /// </summary>
        private bool CreateDatabase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    SqlCommand exists = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", connection);
                    exists.Parameters.AddWithValue("@name", DatabaseName);
                    bool dbExists = ((int)exists.ExecuteScalar() > 0);

                    if (ModifyExistingDatabase)
                    {
                        if (!dbExists)
                        {
                            Log("install.unabledtomodifynonexistingdb");
                            return false;
                        }
                        return true;
                    }

                    if (dbExists && !DeletePreviousDatabase)
                    {
                        Log("installer.dbalreadyexist");
                        return false;
                    }

                    Log("installer.creatingdb");
                    string sql = (dbExists ? "DECLARE @drop nvarchar(max) = N'DROP DATABASE ' + QUOTENAME(@name); EXEC(@drop); " : "")
                                 + "DECLARE @create nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@name) + ISNULL(N' COLLATE ' + (SELECT name FROM fn_helpcollations() WHERE name = @collation), N''); EXEC(@create);";
                    SqlCommand create = new SqlCommand(sql, connection);
                    create.Parameters.AddWithValue("@name", DatabaseName);
                    create.Parameters.AddWithValue("@collation", DBCollation ?? "");
                    create.ExecuteNonQuery();
                    Log("installer.dbcreated");
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log("install.testdbserverconnectionfailed", ex.Message);
                return false;
            }
        }

        #endregion


        #region "Helpers"

        private static string[] Split(string list)
        {
            return (list ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }


        /// <summary>
        /// Logs the text of the key, followed by the detail if given.
        /// </summary>
        private void Log(string key, string detail = null)
        {
            ProgressLog.LogEvent(ResHelper.GetString(key) + (String.IsNullOrEmpty(detail) ? "" : " " + detail));
        }

        #endregion
    }
}
