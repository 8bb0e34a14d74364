using System.IO;

namespace Installer
{
    /// <summary>
    /// Defines the interface for methods validating project name.
    /// </summary>
    public interface IProjectNameValidator
    {
        /// <summary>
        /// Returns true, if names of directory and site match criteria for project name. 
        /// </summary>
        /// <param name="installationDirectory">Directory with files of web site</param>
        /// <param name="webConfigPath">Optional. Web.config file to check Name value</param>
        /// <param name="projectName">Name of project in textbox</param>
        /// <param name="checkTestsFolder">If true, method will also check whether project name is not already assigned 
        ///             to existing directory in Tests folder</param>
        string IsMvcProjectNameValid(string installationDirectory, string webConfigPath, string projectName, bool checkTestsFolder);


        /// <summary>
        /// Checks IIS Express applicationhost.config file for site name.
        /// </summary>
        /// <param name="webConfigPath">Path to web.config file</param>
        /// <param name="siteName">Site name to check</param>
        bool IsSiteNameValid(string webConfigPath, string siteName);
    }
}
