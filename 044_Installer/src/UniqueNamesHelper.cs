using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Installer
{
    /// <summary>
    /// Checks that the names of new web projects and sites are not taken yet.
    /// </summary>
    public static class UniqueNamesHelper
    {
        /// <summary>
        /// Folder of the test projects that stands beside the web projects.
        /// </summary>
        private const string TESTS_FOLDER_SUFFIX = ".Tests";


        /// <summary>
        /// Returns true if no file or folder of the installation directory has the project's name.
        /// </summary>
        /// <param name="installationDirectory">Installation directory</param>
        /// <param name="projectName">Project name</param>
        /// <param name="checkTestsFolder">If true, the project's tests folder must be free too</param>
        public static bool IsMvcFileSystemProjectNameUnique(string installationDirectory, string projectName, bool checkTestsFolder)
        {
            var names = new List<string> { projectName };
            if (checkTestsFolder)
            {
                names.Add(projectName + TESTS_FOLDER_SUFFIX);
            }

            return !names.Select(name => Path.Combine(installationDirectory, name)).Any(path => Directory.Exists(path) || File.Exists(path));
        }


        /// <summary>
        /// Returns true if no installed site has the code name (ignoring case).
        /// </summary>
        /// <param name="siteNames">Code names of the installed sites</param>
        /// <param name="siteName">Code name</param>
        public static bool IsSiteCodeNameUnique(IEnumerable<string> siteNames, string siteName)
        {
            return !siteNames.Contains(siteName, StringComparer.OrdinalIgnoreCase);
        }
    }
}
