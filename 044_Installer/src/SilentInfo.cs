using System.Collections.Generic;

using WinAppFoundation;

namespace Installer
{
    /// <summary>
    /// Settings of the silent (command-line) installation.
    /// </summary>
    public static class SilentInfo
    {
        /// <summary>
        /// Entries that do not make the program files folder count as not empty (the installer's own log files).
        /// </summary>
        public static ICollection<DirectoryEntryNameFilter> IgnoredInstallationDirectoryEntries { get; } = new List<DirectoryEntryNameFilter>
        {
            new DirectoryEntryNameFilter { Pattern = "*.log" }
        };
    }
}
