/*
 * Runs an unattended installation from the command line, driven by an XML profile file. Run(args)
 * first parses the arguments to find the file named after -s. It then deserializes that file into
 * the installer's shared profile and runs a chain of validations. If all of them pass, it executes
 * the install actions synchronously. Each validator returns null or empty on success, or a
 * localized message; the first message stops the chain and is logged and emailed as a failure. The
 * parameterless Run skips parsing and loading and installs from whatever profile the installer
 * already holds.
 */
using System;
using System.IO;

using WinAppFoundation;

using InstallationHelper;

namespace Installer
{
    /// <summary>
    /// XML specified cmdline installation.
    /// </summary>
    public class CmdLine
    {
        #region "Variables"

        /// <summary>
        /// XML file path.
        /// </summary>
        private string xmlFilePath = null;

        #endregion


        #region "Properties"

        /// <summary>
        /// Installer.
        /// </summary>
        private InstallationManager Installer
        {
            get;
        }


        /// <summary>
        /// Profile.
        /// </summary>
        private InstallationProfile Profile => Installer.Profile;

        #endregion


        #region "Methods"

        /// <summary>
        /// Constuctor.
        /// </summary>
        /// <param name="installer">Initialized installer</param>
        public CmdLine(InstallationManager installer)
        {
            // The installer is required up front because Profile and every install step read
            // through it.
            Installer = installer ?? throw new ArgumentNullException(nameof(installer));
        }


        /// <summary>
        /// Performs an installation using the given cmd-line arguments.
        /// </summary>
        /// <param name="args">Command-line arguments</param>
        public void Run(string[] args)
        {
            // Each stage short-circuits: help, a missing file or malformed XML ends the run before
            // installing, and the result of Install is not returned to the caller.
            if (Parse(args))
            {
                if (LoadXML(xmlFilePath))
                {
                    Install();
                }
            }
        }


        /// <summary>
        /// Performs an installation.
        /// </summary>
        public bool Run()
        {
            // Nothing is loaded here, so the installer's profile must already be populated.
            return Install();
        }


        /// <summary>
        /// Parses the cmd-line arguments.
        /// </summary>
        private bool Parse(string[] args)
        {
            // Marks that the previous argument was -s, so the next unrecognized argument becomes
            // the path; e.g. {"/S", "Setup.xml"} lowercases "/S" to match "/s", then stores
            // "Setup.xml" unchanged.
            bool fileSpecified = false;
            foreach (string arg in args)
            {
                switch (arg.ToLowerInvariant())
                {
                    case "help":
                    case "h":
                    case "-?":
                    case "-help":
                    case "-h":
                    case "/?":
                    case "/h":
                        // Help anywhere in the list wins, even after a valid -s pair, and stops
                        // parsing at once.
                        PrintHelp();
                        return false;

                    case "-s":
                    case "/s":
                        fileSpecified = true;
                        break;

                    default:
                        // A later -s pair overwrites an earlier one; a value with no preceding -s
                        // is ignored.
                        if (fileSpecified)
                        {
                            xmlFilePath = arg;
                            fileSpecified = false;
                        }
                        break;
                }
            }

            // Covers -s given last with no value, no -s at all, and a path to a nonexistent file;
            // the message receives the path, which may be null.
            if (string.IsNullOrEmpty(xmlFilePath) || !File.Exists(xmlFilePath))
            {
                Console.WriteLine(ResHelper.GetString("main.xmlfilemissing", xmlFilePath));
                return false;
            }

            return true;
        }


        /// <summary>
        /// Prints help for cmd-line arguments.
        /// </summary>
        private void PrintHelp()
        {
            string[] help = {
                   string.Empty,
                   "Parameters: ",
                   " -s <file>  XML file" };
            foreach (string row in help)
            {
                Console.WriteLine(row);
            }
        }


        /// <summary>
        /// Loads and parses the XML file.
        /// </summary>
        /// <param name="xmlPath">Xml file path</param>
        private bool LoadXML(string xmlPath)
        {
            string result = Profile.Deserialize(xmlPath);
            // Deserialize reports failure through a non-empty error string rather than a flag.
            bool success = string.IsNullOrEmpty(result);
            if (!success)
            {
                Console.WriteLine(ResHelper.GetString("main.malformedxml"));
                Console.WriteLine(ResHelper.GetString("main.errormessage") + result);
            }

            return success;
        }


        /// <summary>
        /// Installs.
        /// </summary>		
        private bool Install()
        {
            // Validate settings
            string result = Profile.ValidateSettings();
            // Order of checks: profile settings, IIS, SQL, lists, then catalog update,
            // dependencies and running installations.
            if (string.IsNullOrEmpty(result))
            {
                result = ValidateIIS();
                if (string.IsNullOrEmpty(result))
                {
                    result = ValidateSQL();
                    if (string.IsNullOrEmpty(result))
                    {
                        result = Profile.ValidateLists();
                        if (string.IsNullOrEmpty(result))
                        {
                            // Update the installation catalog
                            Profile.ComponentProvider.InstallationCatalog.UpdateCatalog(Profile.GetInstallation());

                            // Validate dependencies
                            result = Profile.ComponentProvider.ValidateDependencies();
                            if (string.IsNullOrEmpty(result))
                            {
                                result = ValidateRunningInstallations();
                                if (string.IsNullOrEmpty(result))
                                {
                                    // Perform the installation
                                    Installer.PerformActionsSync();
                                    // True means every check passed and the actions were run
                                    // synchronously.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Reached with the message from whichever check failed first; it is logged as an error
            // and passed to the failure notification emails.
            Installer.MessageLog.LogEvent(result, EventTypeEnum.Error);
            Profile.SendNotificationEmails(false, result);

            return false;
        }

        /// <summary>
        /// Checks if another installation is in progress and returns localized message if so.
        /// </summary>
        private string ValidateRunningInstallations()
        {
            var exeInstaller = new ExeInstaller(Installer.MessageLog);
            // A false result when called with 0 is reported as another installation running, which
            // stops the install chain.
            if (!exeInstaller.WaitForInstallerService(0))
            {
                return ResHelper.GetString("install.anotherinstallationrunning");
            }

            return null;
        }


        /// <summary>
        /// Validates IIS.
        /// </summary>
        private string ValidateIIS()
        {
            // The static IIS Express flag decides this; the target directory is required only when
            // IIS Express is not used.
            if (!IISInfo.UseIISExpress)
            {
                if (string.IsNullOrEmpty(Profile.IISInfo.TargetInstallationDirectory))
                {
                    return ResHelper.GetString("main.targetinstallationdirectorynotfound");
                }
            }
            return null;
        }

        /// <summary>
        /// Validates SQL.
        /// </summary>
        private string ValidateSQL()
        {
            var sqlInfo = Profile.SQLInfo;

            // Check if database should be created
            if (sqlInfo.HasConnection && sqlInfo.DatabaseInstallationRequired)
            {
                // These checks apply only when a connection exists and a database must be
                // installed; otherwise SQL validation passes.
                if (string.IsNullOrEmpty(sqlInfo.DatabaseName))
                {
                    return ResHelper.GetString("main.emptydatabasename");
                }

                if (sqlInfo.Authentication == SQLAuthenticationEnum.SQLAuthentication && string.IsNullOrEmpty(sqlInfo.UserName))
                {
                    return ResHelper.GetString("main.emptysqlloginname");
                }

                // Windows authentication is requested when the profile selects it, and the user
                // name and password are passed either way; the resulting string is then checked
                // against the "11.x.x.x" version pattern.
                string conString = SqlServerHelper.GetCMSConnectionString(sqlInfo.Server, null, (sqlInfo.Authentication == SQLAuthenticationEnum.WindowsAuthentication), sqlInfo.UserName, sqlInfo.Password);

                // Check supported version
                if (!SqlServerHelper.ValidateVersion(conString, "11.x.x.x"))
                {
                    return ResHelper.GetString("install.unsupporteddbserver");
                }

                // Check the new database creation capability
                if (!SqlServerHelper.DatabaseExists(conString, sqlInfo.DatabaseName) && !SqlServerHelper.CanCreateDatabase(conString))
                {
                    // Reached only when the named database is absent and the login cannot create
                    // it; an existing database skips the permission check.
                    return ResHelper.GetString("main.unabletocreatedb");
                }
            }
            return null;
        }
        #endregion
    }
}
