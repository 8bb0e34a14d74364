using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using InstallationHelper;
using WinAppFoundation;

namespace Hotfix
{
    /// <summary>
    /// File helper
    /// </summary>
    public class HotfixFilesHelper
    {
        #region "Public properties"

        /// <summary>
        /// Path to hotfix files location
        /// </summary>
        public static string HotfixFilesLocation { get { return Path.Combine(HotfixHelper.CurrentInstaller.SourcePath, "CMS"); } }

        /// <summary>
        /// Web app project
        /// </summary>
        public static String WEBAPP_PROJECT_NAME = "CMSApp.csproj";

        /// <summary>
        /// App_Code project
        /// </summary>
        public static String APPCODE_PROJECT_NAME = "CMSApp_AppCode.csproj";

        #endregion


        #region "Public method"

        /// <summary>
        /// Returns the absolute form of the specified path, or null if the path is not valid.
        /// </summary>
        /// <param name="path">Path to validate</param>
        public static string MakePathAbsolute(string path)
        {
            // Validate path
            if (!String.IsNullOrEmpty(FileSystemHelper.ValidatePath(path)))
            {
                return null;
            }

            // Remove leading/trailing white spaces
            path = path.Trim();

            // Make path absolute
            if (!Path.IsPathRooted(path))
            {
                // Relative paths resolve against the tool's own folder; a leading separator is
                // trimmed first because Path.Combine would otherwise return the second part
                // unchanged as rooted.
                path = Path.Combine(Application.StartupPath, path.TrimStart(Path.DirectorySeparatorChar));
            }

            // Remove trailing backslash if any
            return path.TrimEnd(Path.DirectorySeparatorChar);
        }


        /// <summary>
        /// Returns path to checksum file based on path
        /// </summary>
        /// <param name="path">Path to base folder</param>
        public static String GetPathToCheckSums(String path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            return Path.Combine(path, "checksum.txt");
        }


        /// <summary>
        /// Returns path to the app_offline.htm file.
        /// </summary>
        /// <param name="path">Path to the base folder.</param>
        public static string GetPathToAppOffline(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            return Path.Combine(path, "App_Offline.htm");
        }


        /// <summary>
        /// Returns path to SQL scripts
        /// </summary>
        public static string GetPathToSql()
        {
            return Path.Combine(HotfixHelper.CurrentInstaller.SourcePath, "SQL");
        }


        /// <summary>
        /// Returns path to the upgradeInfo.xml file.
        /// </summary>
        /// <param name="pathToFiles">Path to files.</param>
        public static string GetPathToUpgradeInfo(string pathToFiles)
        {
            return Path.Combine(pathToFiles, "upgrade.xml");
        }


        /// <summary>
        /// Returns true if the upgrade info exists.
        /// </summary>
        /// <param name="pathToFiles">Path to files.</param>
        public static bool UpgradeInfoExists(string pathToFiles)
        {
            return File.Exists(GetPathToUpgradeInfo(pathToFiles));
        }


        /// <summary>
        /// Returns path to the hotfix information file.
        /// </summary>
        public static string GetSQLInfoPath()
        {
            return Path.Combine(GetPathToSql(), "Hotfix.xml");
        }


        /// <summary>
        /// Returns path to the link pointing to hotfix instructions.
        /// </summary>
        /// <param name="path">Path to the base folder.</param>
        public static string GetPathToInstructions(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            // Check for PDF document with instructions
            string result = Path.Combine(path, "Instructions.pdf");
            if (!File.Exists(result))
            {
                // If no PDF was found, point to the URL with instructions
                result = Path.Combine(path, "Instructions.url");
            }

            return result;
        }


        /// <summary>
        /// Returns the source version of the files, based on the SQL script name, installation package or current service pack relative to the package path.
        /// </summary>
        public static CMSVersion GetSourceVersion()
        {
            // Sources are tried in order: SQL script name, then the entry assembly's version, then
            // the hotfix app setting.
            CMSVersion result = new CMSVersion();

            // Get hotfix version from SQL script file name
            string sql = GetPathToSql();
            string[] files = null;
            // The SQL path may be a single file or a folder of .sql scripts; if neither exists the
            // name match is skipped.
            if (File.Exists(sql))
            {
                files = new[] { sql };
            }
            else if (Directory.Exists(sql))
            {
                files = Directory.GetFiles(sql, "*.sql");
            }

            if ((files != null) && (files.Length > 0))
            {
                // The "hotfix_XYZ_111" matching for upgrades without databases is kept for backwards compatibility
                const string regexHotfix = @"hotfix_(\d)(\d)(\w*)_(\d+)";
                // Upgrade names allow multi-digit parts, e.g. upgrade_8_2 gives 8.2 with no hotfix
                // number.
                const string regexUpgrade = @"upgrade_(\d+)_(\d+)([^_]*)";

                // The first file matching either pattern wins; later files are not examined.
                foreach(var file in files)
                {
                    Regex r = new Regex(regexHotfix, (RegexOptions.IgnoreCase | RegexOptions.Compiled));
                    Match m = r.Match(Path.GetFileNameWithoutExtension(file));

                    if (m.Success)
                    {
                        result.Major = int.Parse(m.Groups[1].Value);
                        result.Minor = int.Parse(m.Groups[2].Value);
                        result.Suffix = m.Groups[3].Value;
                        result.Hotfix = int.Parse(m.Groups[4].Value);
                        break;
                    }
                    else
                    {
                        r = new Regex(regexUpgrade, (RegexOptions.IgnoreCase | RegexOptions.Compiled));
                        m = r.Match(Path.GetFileNameWithoutExtension(file));

                        if (m.Success)
                        {
                            result.Major = int.Parse(m.Groups[1].Value);
                            result.Minor = int.Parse(m.Groups[2].Value);
                            result.Suffix = m.Groups[3].Value;
                            break;
                        }
                    }
                }
            }

            // Falls back to the executing tool's own assembly version when no script name matched.
            if (!result.VersionInitialized)
            {
                result = new CMSVersion(new DLLVersion(Assembly.GetEntryAssembly().Location));
            }

            // Initialize hotfix version from app settings (CMSHotfixVersion key)
            CMSFilesHelper.InitHotfixVersion(ref result, Path.Combine(HotfixFilesHelper.HotfixFilesLocation, "CMS"));

            return result;
        }


        /// <summary>
        /// Returns true if the specified directory contains the app_offline file.
        /// </summary>
        /// <param name="targetPath">Path to the base directory where the web project is located.</param>
        public static bool AppOfflineInUse(string targetPath)
        {
            return File.Exists(Path.Combine(targetPath, "App_Offline.htm"));
        }


        /// <summary>
        /// Returns true if the specified directory contains the renamed app_offline file.
        /// </summary>
        /// <param name="targetPath">Path to the base directory where the web project is located.</param>
        public static bool RenamedAppOffline(string targetPath)
        {
            return File.Exists(Path.Combine(targetPath, "App_Offline.htm_"));
        }


        /// <summary>
        /// Returns path to the log file.
        /// </summary>
        /// <param name="path">Path to the base folder of the log file.</param>
        public static string GetPathToLogFile(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            return Path.Combine(path, "log.txt");
        }


        /// <summary>
        /// Returns path to file with list of files modified in system by debug mode.
        /// </summary>
        /// <param name="path">Path to the base folder of the modified.txt file.</param>
        public static string GetPathToModFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            return Path.Combine(path, "modified.txt");
        }


        /// <summary>
        /// Copies folder structure from the specified source to destination.
        /// Copies also c# files.
        /// </summary>
        /// <param name="pathFrom">Source location</param>
        /// <param name="pathTo">Destination</param>
        public static Exception CopyFolders(string pathFrom, string pathTo)
        {
            try
            {
                // A single trailing separator is forced so the Substring below yields a relative
                // path without a leading separator.
                pathFrom = pathFrom.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Copy content from source
                List<string> files = new List<string>();
                files.AddRange(Directory.GetFiles(pathFrom, "*", SearchOption.AllDirectories));
                // Copy files
                foreach (string file in files)
                {
                    // Checksum files are never copied to the target.
                    if (!file.EndsWith("checksum.txt"))
                    {
                        string path = Path.Combine(pathTo, file.Substring(pathFrom.Length));
                        string folder = Path.GetDirectoryName(path);
                        // Create subdirectories
                        if (!Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }
                        // Copy file, create directory if needed
                        File.Copy(file, path, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are returned rather than thrown; files copied before the failure remain
                // in place.
                return ex;
            }

            return null;
        }


        /// <summary>
        /// Removes folder located on specified path.
        /// </summary>
        /// <param name="folderPath">Path to folder to be removed</param>
        public static void RemoveFolder(string folderPath)
        {
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }
        }


        /// <summary>
        /// Removes file located on specified path.
        /// </summary>
        /// <param name="filePath">Path to file to be removed</param>
        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        #endregion
    }
}
