using System;
using System.Text.RegularExpressions;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Version of the CMS: major and minor version, an optional suffix and the hotfix number.
    /// </summary>
    public class CMSVersion
    {
        #region "Properties"

        /// <summary>
        /// Major version.
        /// </summary>
        public int Major { get; set; }


        /// <summary>
        /// Minor version.
        /// </summary>
        public int Minor { get; set; }


        /// <summary>
        /// Hotfix number.
        /// </summary>
        public int Hotfix { get; set; }


        /// <summary>
        /// Suffix of the version (e.g. "R2"), or empty.
        /// </summary>
        public string Suffix { get; set; }


        /// <summary>
        /// Why the version could not be read, or null.
        /// </summary>
        public string ErrorMessage { get; set; }


        /// <summary>
        /// True once the version is known (its major version is set).
        /// </summary>
        public bool VersionInitialized
        {
            get
            {
                return Major > 0;
            }
        }


        /// <summary>
        /// Main version, e.g. "12.0"; empty while the version is unknown.
        /// </summary>
        public string MainVersion
        {
            get
            {
                return VersionInitialized ? Major + "." + Minor : String.Empty;
            }
        }


        /// <summary>
        /// Full version, e.g. "12.0.29" or "8.2R2.5".
        /// </summary>
        public string FullVersion
        {
            get
            {
                return MainVersion + Suffix + "." + Hotfix;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates an unknown version.
        /// </summary>
        public CMSVersion()
        {
        }


        /// <summary>
        /// Creates the version from a file version: major, minor and build (the hotfix).
        /// </summary>
        /// <param name="version">File version</param>
        public CMSVersion(DLLVersion version)
        {
            if (version.VersionInitialized)
            {
                Major = version.Major;
                Minor = version.Minor;
                Hotfix = version.Build;
            }
            else
            {
                ErrorMessage = version.ErrorMessage;
            }
        }


        /// <summary>
        /// Parses a version such as "12.0", "12.0.29" or "8.2R2.5".
        /// </summary>
        /// <param name="version">Version text</param>
        public CMSVersion(string version)
        {
            Match match = Regex.Match(version ?? String.Empty, @"^\s*(\d+)\.(\d+)([^.\s]*)(?:\.(\d+))?");
            if (match.Success)
            {
                Major = Int32.Parse(match.Groups[1].Value);
                Minor = Int32.Parse(match.Groups[2].Value);
                Suffix = match.Groups[3].Value;
                Hotfix = match.Groups[4].Success ? Int32.Parse(match.Groups[4].Value) : 0;
            }
            else
            {
                ErrorMessage = "Invalid version '" + version + "'.";
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns true if both versions have the same major and minor version.
        /// </summary>
        public static bool HaveEqualMainVersions(CMSVersion first, CMSVersion second)
        {
            return (first != null) && (second != null) && (first.Major == second.Major) && (first.Minor == second.Minor);
        }


        /// <summary>
        /// Compares major, minor and hotfix numbers.
        /// </summary>
        public static bool operator <(CMSVersion first, CMSVersion second)
        {
            return Compare(first, second) < 0;
        }


        /// <summary>
        /// Compares major, minor and hotfix numbers.
        /// </summary>
        public static bool operator >(CMSVersion first, CMSVersion second)
        {
            return Compare(first, second) > 0;
        }


        private static int Compare(CMSVersion first, CMSVersion second)
        {
            int result = first.Major.CompareTo(second.Major);
            result = (result != 0) ? result : first.Minor.CompareTo(second.Minor);
            return (result != 0) ? result : first.Hotfix.CompareTo(second.Hotfix);
        }


        /// <summary>
        /// Returns the full version.
        /// </summary>
        public override string ToString()
        {
            return FullVersion;
        }

        #endregion
    }
}
