/*
 * Computes and creates working paths under a common application data folder named EVVETIA, plus
 * matching download URLs for hotfix and upgrade items. Each item maps to its own subfolder named
 * from its versions, holding a setup.exe and a setup folder, and PathToExeToWeb builds the remote
 * file name with the same version stripping. DeleteAllTempDirs removes every subfolder of the base
 * path while leaving files placed directly in it, such as the offline list file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using WinAppFoundation;

using InstallationHelper;

namespace EVVETIA
{
    /// <summary>
    /// Class used for storing temporary work files
    /// </summary>
    public static class TempStorage
    {
        const string EXE_NAME = "setup.exe";

        #region "Variables"
        static string mBasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"EVVETIA");
        /// <summary>
        /// Static initializers run in textual order, so mBasePath is already set when BasePath is
        /// read here; reordering these two fields would have BasePath return null at this point.
        /// </summary>
        static string mHotfixUpgradesFile = Path.Combine(BasePath, @"huoff.xml");
        #endregion

        public static string BasePath
        {
            get
            {
                return mBasePath;
            }
        }

        public static string HotfixUpgradesFile
        {
            get
            {
                return mHotfixUpgradesFile;
            }
        }

        public static void CreatePath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Creates the folder that contains the file, not the file itself.
        /// </summary>
        public static void CreatePathForFile(string pathToFile) {
            TempStorage.CreatePath(Path.GetDirectoryName(pathToFile));
        }

        public static string StripVersionDelimiters(string version)
        {
            if (String.IsNullOrEmpty(version))
            {
                return String.Empty;
            }
            else
            {
                // Dots become underscores and spaces are removed, e.g. "8.0" becomes "8_0"; null
                // or empty input gives an empty string.
                return version.Replace('.','_').Replace(" ","");
            }
        }

        #region "Hotfix / Upgrade folder related methods" 
        private static string GetPathForItem(HUItem item)
        {
            string tempRelPath = String.Empty;
            if (item is HotfixItem)
            {
                HotfixItem hi = (HotfixItem)item;
                // A hotfix with main version "8.0" and hotfix 12 maps to Hot8_0_12.
                tempRelPath = "Hot" + StripVersionDelimiters(hi.Version.MainVersion) + "_" + hi.Version.Hotfix.ToString();
            }
            else if (item is UpgradeItem)
            {
                UpgradeItem ui = (UpgradeItem)item;
                // An upgrade from "7.0" to "8.0" maps to Upg7_0_8_0.
                tempRelPath = "Upg" + StripVersionDelimiters(ui.FromVersion) + "_" + StripVersionDelimiters(ui.ToVersion);
            }

            // The trailing backslash marks the result as a folder; for any other item type the
            // relative part is empty and the base folder itself is returned.
            return Path.Combine(BasePath, tempRelPath) + @"\";
        }

        public static void CreatePathForItem(HUItem item)
        {
            TempStorage.CreatePath(GetPathForItem(item));
        }

        public static void CreateTargetPath(string targetFile)
        {
            // The path is made absolute, then the file name is cut off its end, leaving the
            // containing folder, which CreateDirectory creates together with any missing parents.
            targetFile = Path.GetFullPath(targetFile);
            var fileName = Path.GetFileName(targetFile);
            Directory.CreateDirectory(targetFile.Remove(targetFile.Length - fileName.Length));
        }

        public static string PathToExeSetup(HUItem item)
        {
            return Path.Combine(GetPathForItem(item), EXE_NAME);
        }

        public static bool ExeSetupDownloaded(HUItem item)
        {
            return File.Exists(PathToExeSetup(item));
        }

        private static string PathToHotfixToWeb(string majorVersion, int minorVersion, string baseURLPath)
        {
            if (baseURLPath != null)
            {
                majorVersion = TempStorage.StripVersionDelimiters(majorVersion);
                // Trailing slashes are trimmed from the base before joining; PathToExeToWeb passes
                // the main version and the hotfix number, so "8.0" and 12 give HotFix_8_0_12.exe.
                // A null base yields null.
                return baseURLPath.TrimEnd('/') + "/" + String.Format("HotFix_{0}_{1}.exe", majorVersion, minorVersion);
            }
            return null;          
        }

        private static string PathToUpgradeToWeb(string fromVersion, string toVersion, string baseURLPath)
        {
            if (baseURLPath != null)
            {
                fromVersion = TempStorage.StripVersionDelimiters(fromVersion);
                toVersion = TempStorage.StripVersionDelimiters(toVersion);
                // From "7.0" to "8.0" this gives Upgrade_7_0_8_0.exe.
                return baseURLPath.TrimEnd('/') + "/" + String.Format("Upgrade_{0}.exe", fromVersion + "_" + toVersion);
            }
            return null;
        }

        public static string PathToExeToWeb(HUItem item)
        {
            if (item is HotfixItem)
            {
                HotfixItem hi = (HotfixItem)item;
                return TempStorage.PathToHotfixToWeb(hi.Version.MainVersion, hi.Version.Hotfix, item.BaseURLPath);
            }
            else if (item is UpgradeItem)
            {
                UpgradeItem ui = (UpgradeItem)item;
                return TempStorage.PathToUpgradeToWeb(ui.FromVersion, ui.ToVersion, item.BaseURLPath);
            }
            else
            {
                // Neither a hotfix nor an upgrade, so there is no remote file name.
                return null;
            }
        }

        public static string PathToSetupFolder(HUItem item)
        {
            return Path.Combine(GetPathForItem(item), @"setup");
        }
        #endregion

        #region "Hotfix / Upgrade folder deletion"
        /// <summary>
        /// Returns all temporary processing folders which are stored in the TempStorage.BasePath directory.
        /// </summary>
        /// <returns>Array of folders stored in TempStorage.BasePath directory</returns>
        public static string[] GetAllTempDirs()
        {
            if (!Directory.Exists(TempStorage.BasePath))
            {
                // Null, not an empty array, when the base folder is missing; DeleteAllTempDirs
                // checks for both.
                return null;
            }
            return Directory.GetDirectories(TempStorage.BasePath);
        }

        /// <summary>
        /// Deletes all processed hotfix and upgrade folders.
        /// </summary>
        public static void DeleteAllTempDirs()
        {
            string[] tempDirs = TempStorage.GetAllTempDirs();
            if(tempDirs!=null&&tempDirs.Length>0){
                foreach (string tempDir in tempDirs)
                {
                    try
                    {
                        // Each folder is deleted recursively; a failure is logged and the loop
                        // continues with the next folder.
                        Directory.Delete(tempDir, true);
                    }
                    catch (Exception ex)
                    {
                        Log.LogError("TEMPSTORAGE.DeleteAllTempDirs: Failed to delete folder.", ex, EventTypeEnum.Automation);
                    }
                }
            }
        }
        #endregion
    }
}
