using System;
using System.IO;
using System.Linq;
using System.Xml;

using WinAppFoundation;
using WinInstallerHelper;

namespace InstallationHelper
{
    public static class CMSFilesHelper
    {
        #region "Enums"

        /// <summary>
        /// Outcome of GetConnectionString, listed in the order the checks are made.
        /// </summary>
        public enum GetConnStringEnum
        {
            WebConfigNotFound,
            FailedToLoadWebConfig,
            ConnStringNotFound,
            FailedToGetConnString,
            Success
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Guarantees exactly one trailing backslash, so callers can append file names directly:
        /// "C:\web\\" and "C:\web" both become "C:\web\". Null or empty is returned unchanged.
        /// </summary>
        public static string NormalizePath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Add backslash to the end of directory path
                path = path.TrimEnd('\\') + @"\";
            }

            return path;
        }


        /// <summary>
        /// Returns true, if given path is valid Kentico application source code (if source code location was given).
        /// </summary>
        public static bool IsSourceCode(string path)
        {
            path = NormalizePath(path);
            // A source tree is recognised by the sibling DataEngine and CMS folders one level
            // above the given folder.
            if (Directory.Exists(path) && Directory.Exists(path + @"..\DataEngine") && Directory.Exists(path + @"..\CMS"))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true, when spec path is web application
        /// </summary>
        public static bool IsWebApplication(string path)
        {
            // Checked before normalising, so a null or empty path returns false here.
            if (!Directory.Exists(path))
            {
                return false;
            }

            path = GetPathToRoot(path);
            // The extra backslash after the normalised path gives a doubled separator, which
            // Windows path APIs accept.
            return Directory.Exists(path + @"\Old_App_Code");
        }


        /// <summary>
        /// Returns true, when given path looks to be source code of Kentico Azure project.
        /// </summary>
        public static bool IsAzureProject(string path)
        {
            path = GetPathToRoot(path);
            return (File.Exists(path + @"\CMSAzure.sln") || Directory.Exists(path + @"\CMSAzure"));
        }


        /// <summary>
        /// Returns normalized root path to the web application.
        /// </summary>
        public static string GetPathToRoot(string path)
        {
            // Normalize path
            path = NormalizePath(path);

            // Only normalises at present, so its result always ends with a backslash or is null or
            // empty.
            return path;
        }


        /// <summary>
        /// Returns the path of the list of installed instances (WebProjectList.xml in the program files folder).
        /// </summary>
        /// <param name="programFilesPath">Folder of the program files</param>
        public static string GetInstancesListPath(string programFilesPath)
        {
            return Path.Combine(programFilesPath, "WebProjectList.xml");
        }


        /// <summary>
        /// Returns the instances registered in the list of the installed program files.
        /// </summary>
        public static System.Collections.Generic.List<WebProjectItem> GetInstalledInstances()
        {
            return new WebProjectList(GetInstancesListPath(new InstallationPathProvider().GetInstallationPath())).Items;
        }


        /// <summary>
        /// Returns path to web.config file.
        /// </summary>
        public static string GetPathToWebConfig(string path)
        {
            path = GetPathToRoot(path);
            // Only null or empty input reaches this; any other path already ends with a backslash.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            return path + "web.config";
        }


        /// <summary>
        /// Gets hot fix version from the hotfix.txt which is stored in ~/App_Data/Install dir
        /// Returns -1 if hotfix file doesn't exist or couldn't be accessed.
        /// </summary>
        public static int GetHotfixVersionFromFile(string path)
        {            
            path = GetPathToRoot(path) + @"App_Data\Install\hotfix.txt";
            if (File.Exists(path))
            {
                try
                {
                    string text = File.ReadAllText(path);
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Surrounding whitespace and newlines are trimmed; non-numeric text throws
                        // and ends up as -1.
                        return Convert.ToInt32(text.Trim());
                    }
                }
                catch { }
            }
            return -1;
        }


        /// <summary>
        /// Sets hotfix version file
        /// </summary>
        public static string SetHotfixVersionFile(string pathToWeb, int hotfixVersion)
        {            
            pathToWeb = GetPathToRoot(pathToWeb) + @"App_Data\Install\hotfix.txt";
            try
            {
                // Fails if App_Data\Install does not exist, because the folder is not created; the
                // message is then returned, and null means success.
                File.WriteAllText(pathToWeb, hotfixVersion.ToString());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return null;
        }


        /// <summary>
        /// Returns version number from web application. If version couldn't be loaded, function returns null.
        /// </summary>
        public static string GetVersion(string path)
        {
            // Normalize path to ensure directory
            path = NormalizePath(path);

            // Build path where is APP_VERSION stored
            string pathToGlobalAsax = path;
            // Web applications keep Global.asax.cs at the root, while other layouts keep it under
            // App_Code.
            if (!IsWebApplication(path))
            {
                pathToGlobalAsax += @"App_Code\";
            }
            pathToGlobalAsax += "Global.asax.cs";

            if (File.Exists(pathToGlobalAsax))
            {
                // Read whole global file and try to find APP_VERSION constant
                string global = File.ReadAllText(pathToGlobalAsax);
                int startInd = global.IndexOf(@" APP_VERSION = """, StringComparison.Ordinal);
                if (startInd >= 0)
                {
                    // Find first occurence of next quote char
                    int endInd = global.IndexOf(@"""", startInd + @" APP_VERSION = """.Length, StringComparison.Ordinal);
                    // If no closing quote follows, endInd is -1, the difference is negative, and
                    // the Substring length would be negative and throw.
                    if ((endInd - startInd) < 25)
                    {
                        // 25 chars should be max for Kentico major.minor.hotfix version
                        // Cut string from startInd + APP_VERSION... length to the endInd char.
                        return global.Substring(startInd + @" APP_VERSION = """.Length, (endInd - startInd - @" APP_VERSION = """.Length));
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Cheks if Kentico is installed on the spec. location
        /// </summary>
        public static bool CheckKenticoInstallation(string path)
        {
            path = GetPathToRoot(path);
            if (Directory.Exists(path))
            {
                // Some of the files must be presented
                string[] files = { "bin" + Path.DirectorySeparatorChar + "CMS.DataEngine.dll", "bin" + Path.DirectorySeparatorChar + "CMS.LicenseProvider.dll",
                                     "bin" + Path.DirectorySeparatorChar + "CMS.FormEngine.dll" };
                foreach (string file in files)
                {
                    if (!File.Exists(path + file))
                    {
                        return false;
                    }
                }

                return true;               
            }

            return false;
        }


        /// <summary>
        /// Loads .NET version from web.config (compilerVersion)
        /// </summary>
        public static NETVersionEnum GetNetVersion(string pathToWebConfig)
        {
            NETVersionEnum version = NETVersionEnum.None;

            if (File.Exists(pathToWebConfig))
            {
                // Load the web.config
                try
                {
                    string v = GetNetVersionString(pathToWebConfig);
                    // Values other than 4.6, 4.5, 4.0, 3.5 or 2.0 give None.
                    return GetNetVersionEnum(v);
                }
                catch 
                {
                }
            }

            return version;
        }


        public static NETVersionEnum GetNetVersionEnum(string version)
        {
            NETVersionEnum net = NETVersionEnum.None;

            // Exact string match only: "4.7" or "v4.0" gives None.
            switch (version)
            {
                case "4.6":
                    net = NETVersionEnum.Net46;
                    break;

                case "4.5":
                    net = NETVersionEnum.Net45;
                    break;

                case "4.0":
                    net = NETVersionEnum.Net40;
                    break;

                case "3.5":
                    net = NETVersionEnum.Net35;
                    break;

                case "2.0":
                    net = NETVersionEnum.Net20;
                    break;
            }

            return net;
        }


        /// <summary>
        /// Gets connection string from the given website
        /// </summary>
        /// <param name="pathToWebsite">Patht to the website that should be examined</param>
        /// <param name="connString">Outputs connection string</param>
        /// <param name="dbName">Outputs database name</param>
        /// <returns>Returns GetConnStringEnum enum value</returns>
        public static GetConnStringEnum GetConnectionString(string pathToWebsite, out string connString, out string dbName)
        {
            connString = null;
            dbName = null;

            string pathToWeb = GetPathToWebConfig(pathToWebsite);
            if (!File.Exists(pathToWeb))
            {
                return GetConnStringEnum.WebConfigNotFound;
            }

            WebConfigManager webConfigs = new WebConfigManager();

            try
            {
                webConfigs.LoadConfig(pathToWeb);
            }
            catch
            {
                return GetConnStringEnum.FailedToLoadWebConfig;
            }

            try
            {
                connString = webConfigs.GetConnectionString("CMSConnectionString");
                if (!string.IsNullOrEmpty(connString))
                {
                    dbName = Database.GetDBNameFromConnString(connString);
                }
                else
                {
                    return GetConnStringEnum.ConnStringNotFound;
                }
            }
            catch
            {
                return GetConnStringEnum.FailedToGetConnString;
            }

            return GetConnStringEnum.Success;
        }


        /// <summary>
        /// Gets .NET version of given website
        /// </summary>
        /// <param name="pathToWebConfig">Path of the given website web.config</param>        
        public static string GetNetVersionString(string pathToWebConfig)
        {
            // Load the web.config
            XmlDocument doc = new XmlDocument();
            // Disabling the resolver stops the loader from fetching external DTDs or entities
            // referenced by the file.
            doc.XmlResolver = null;
            doc.Load(pathToWebConfig);

            // Load XML and search for definition
            XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
            // Web.config may or may not declare a default namespace; binding "ns" to the root's
            // own URI lets the same XPath match both.
            manager.AddNamespace("ns", doc.DocumentElement.NamespaceURI);

            // NET 4.5 and newer name the framework of the compilation, e.g. "4.6.1" gives "4.6"
            XmlAttribute targetFramework = doc.SelectSingleNode(@"//ns:configuration/ns:system.web/ns:compilation/@targetFramework", manager) as XmlAttribute;
            if ((targetFramework != null) && (targetFramework.Value.Length >= 3))
            {
                return targetFramework.Value.Substring(0, 3);
            }

            // NET 4.0
            string version = null;
            // There can be several compilers defined in web.config, all of them must define the same CompilerVersion
            XmlNodeList netNodes = doc.SelectNodes(@"//ns:configuration/ns:system.codedom/ns:compilers/ns:compiler/ns:providerOption[@name='CompilerVersion']", manager);
            foreach (XmlNode nVersionNode in netNodes)
            {
                XmlAttribute option = nVersionNode.Attributes["value"];
                if (option != null)
                {
                    if ((version != null) && !version.Equals(option.Value))
                    {
                        // Compilation is not in uniform mode, contains 2.0 & 4.0 netVersions, so return null
                        version = null;
                        break;
                    }
                    else
                    {
                        // Collect value
                        version = option.Value;
                    }
                }
            }

            // If we succeeded to retrieve .net version, return that
            if (version != null)
            {
                // CompilerVersion values look like "v4.0"; trimming gives "4.0", which matches
                // GetNetVersionEnum.
                return version.TrimStart('v');
            }

            // NET 3.5
            XmlNode compilationAssemblyNode = doc.SelectSingleNode(@"//ns:configuration/ns:system.web/ns:compilation/ns:assemblies/ns:add[starts-with(@assembly,'System.Web.Extensions')]", manager);
            if (compilationAssemblyNode != null)
            {
                // Assembly System.Web.Extensions is set, so we should check its version as defined in <add assembly=""/>
                XmlAttribute attrib = compilationAssemblyNode.Attributes["assembly"];
                if (attrib != null && attrib.Value != null)
                {
                    // Retrieve version number from assembly attribute
                    string value = attrib.Value.ToLowerInvariant();
                    // The attribute was lower-cased, so "Version=" also matches.
                    int index = value.IndexOf("version=");
                    if (index >= 0)
                    {
                        // Move at the beginning of version number and substring
                        index += 8;
                        if (index + 3 < value.Length)
                        {
                            return value.Substring(index, 3);
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Returns the path of the hotfix.txt file (App_Data\Install\hotfix.txt) of the web application.
        /// </summary>
        public static string GetPathToHotfixTxtFile(string path)
        {
            return GetPathToRoot(path) + @"App_Data\Install\hotfix.txt";
        }


        /// <summary>
        /// Returns the first solution file (.sln) of the folder, or null.
        /// </summary>
        public static string GetSolutionFilePath(string solutionPath)
        {
            return Directory.Exists(solutionPath) ? Directory.GetFiles(solutionPath, "*.sln").OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault() : null;
        }


        /// <summary>
        /// Returns the number of files in the folder, with its subfolders when recursive; 0 for a missing folder.
        /// </summary>
        public static int GetFilesCount(string path, bool recursive)
        {
            return Directory.Exists(path) ? Directory.GetFiles(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Length : 0;
        }


        /// <summary>
        /// Copies the folder with its subfolders on the given background worker: reports the percentage of the files
        /// copied and stops (setting Cancel) when the worker is asked to cancel.
        /// </summary>
        /// <param name="from">Source folder</param>
        /// <param name="to">Target folder</param>
        /// <param name="worker">Worker running the copy</param>
        /// <param name="e">Arguments of the worker's DoWork event</param>
        public static void CopyDirectoryAsync(string from, string to, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            string[] files = Directory.GetFiles(from, "*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                string target = Path.Combine(to, files[i].Substring(from.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(files[i], target, true);
                worker.ReportProgress((i + 1) * 100 / files.Length);
            }
        }


        /// <summary>
        /// Returns the version of the CMS libraries in the folder of the web application (CMS.DataEngine.dll),
        /// with the hotfix from the application's settings where they set it.
        /// </summary>
        /// <param name="path">Path of the web application</param>
        /// <param name="dllDirectory">Folder of the libraries relative to the path, e.g. "bin"</param>
        public static CMSVersion GetTargetVersion(string path, string dllDirectory)
        {
            string dllPath = Path.Combine(path, dllDirectory, "CMS.DataEngine.dll");
            CMSVersion version = File.Exists(dllPath) ? new CMSVersion(new DLLVersion(dllPath)) : new CMSVersion { ErrorMessage = "File '" + dllPath + "' not found." };

            InitHotfixVersion(ref version, path);
            return version;
        }


        /// <summary>
        /// Sets the hotfix of the version from the CMSHotfixVersion app setting in the web.config of the path, where set.
        /// </summary>
        /// <param name="version">Version to update</param>
        /// <param name="path">Path of the web application</param>
        public static void InitHotfixVersion(ref CMSVersion version, string path)
        {
            string webConfigPath = GetPathToWebConfig(path);
            if (!File.Exists(webConfigPath))
            {
                return;
            }

            WebConfigManager manager = new WebConfigManager();
            manager.LoadConfig(webConfigPath);
            if (Int32.TryParse(Convert.ToString(manager.GetSettingsElement("CMSHotfixVersion")), out int hotfix))
            {
                version.Hotfix = hotfix;
            }
        }

        #endregion
    }
}
