using System;
using System.IO;
using System.Text.RegularExpressions;

namespace WinAppFoundation
{
    /// <summary>
    /// Names of directory entries (with * and ? wildcards) that are ignored when a directory is checked for emptiness.
    /// </summary>
    public class DirectoryEntryNameFilter
    {
        /// <summary>
        /// Name pattern of the entry, e.g. "*.log" or "App_Data".
        /// </summary>
        public string Pattern { get; set; }


        /// <summary>
        /// Returns true if the name of the entry matches <see cref="Pattern"/> (case-insensitive).
        /// </summary>
        /// <param name="entry">Directory entry</param>
        public bool IsMatch(FileSystemInfo entry)
        {
            string regex = "^" + Regex.Escape(Pattern ?? String.Empty).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(entry.Name, regex, RegexOptions.IgnoreCase);
        }
    }
}
