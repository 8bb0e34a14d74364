using System.Collections.Generic;

using InstallationHelper;

namespace Installer
{
    /// <summary>
    /// Represents configuration for instance uninstallation.
    /// </summary>
    public class UninstallConfiguration
    {
        /// <summary>
        /// If true, program files of the instances are removed.
        /// </summary>
        public bool RemoveProgramFiles { get; set; }


        /// <summary>
        /// Instances selected to be uninstalled.
        /// </summary>
        public IEnumerable<WebProjectItem> Instances { get; set; }
    }
}
