using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Information about a web project (a CMS web application and its solution folder).
    /// </summary>
    public interface IWebProjectInfo
    {
        /// <summary>
        /// Folder of the web application (the one holding web.config).
        /// </summary>
        string WebProjectPath { get; }


        /// <summary>
        /// Folder of the solution the web application belongs to.
        /// </summary>
        string SolutionPath { get; }


        /// <summary>
        /// Version of the web application.
        /// </summary>
        CMSVersion Version { get; }


        /// <summary>
        /// .NET version the web application is compiled for.
        /// </summary>
        NETVersionEnum NetVersion { get; }


        /// <summary>
        /// Whether the folder holds the source code.
        /// </summary>
        bool IsSourceCode { get; }


        /// <summary>
        /// Whether the web project is a web application project.
        /// </summary>
        bool IsWebApplication { get; }


        /// <summary>
        /// Whether the solution is an Azure project.
        /// </summary>
        bool IsAzureProject { get; }
    }
}
