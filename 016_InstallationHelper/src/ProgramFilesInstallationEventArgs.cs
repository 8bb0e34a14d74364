using System;

namespace InstallationHelper
{
    /// <summary>
    /// Arguments of the request to install or uninstall the program files; the handler reports the outcome in Success.
    /// </summary>
    public class ProgramFilesInstallationEventArgs : EventArgs
    {
        /// <summary>
        /// Folder of the program files.
        /// </summary>
        public string InstallDirectory { get; set; }


        /// <summary>
        /// True if the handler installed (or uninstalled) the program files.
        /// </summary>
        public bool Success { get; set; }
    }
}
