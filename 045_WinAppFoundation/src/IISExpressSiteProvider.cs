using System;
using System.IO;
using System.Linq;
using System.Text;

using Microsoft.Web.Administration;

namespace WinAppFoundation
{
    /// <summary>
    /// A site registered in the IIS Express configuration of the current user.
    /// </summary>
    public class IISExpressSiteProvider : AbstractIISExpressProvider
    {
        #region "Properties"

        /// <summary>
        /// Path of the IIS Express configuration of the current user.
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "IISExpress", "config", "applicationhost.config");
            }
        }


        /// <summary>
        /// Name of the site.
        /// </summary>
        public string Name
        {
            get
            {
                return SiteName;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="physicalWebPath">Physical path of the site</param>
        /// <param name="siteName">Name of the site</param>
        /// <param name="port">Port of the site</param>
        public IISExpressSiteProvider(string physicalWebPath, string siteName, int? port)
            : base(physicalWebPath, CLRVersionEnum.CLR40, true, siteName, port)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the site whose root application lies in the directory, or null.
        /// </summary>
        /// <param name="physicalPath">Physical folder of the site</param>
        public static IISExpressSiteProvider LoadFromConfigByPath(string physicalPath)
        {
            if (!File.Exists(ConfigPath))
            {
                return null;
            }

            string wanted = NormalizePath(physicalPath);
            foreach (Site site in new ServerManager(ConfigPath).Sites)
            {
                VirtualDirectory root = site.Applications["/"]?.VirtualDirectories.FirstOrDefault(d => d.Path == "/");
                if ((root?.PhysicalPath != null) && (NormalizePath(Environment.ExpandEnvironmentVariables(root.PhysicalPath)) == wanted))
                {
                    string binding = site.Bindings.FirstOrDefault()?.BindingInformation;
                    int? port = (binding != null) ? Int32.Parse(binding.Split(':')[1]) : (int?)null;
                    return new IISExpressSiteProvider(physicalPath, site.Name, port);
                }
            }

            return null;
        }


        /// <summary>
        /// Removes the site from the IIS Express configuration.
        /// </summary>
        public void RemoveFromConfig()
        {
            ServerManager manager = new ServerManager(ConfigPath);
            Site site = manager.Sites[Name];
            if (site != null)
            {
                manager.Sites.Remove(site);
                manager.CommitChanges();
            }
        }


        /// <summary>
        /// Runs the site via IIS Express.
        /// </summary>
        public override void Deploy()
        {
            StringBuilder arguments = new StringBuilder();
            arguments.Append(" /site:\"" + Name + "\"");
            SetCommonArguments(arguments);

            IISProcessID = ExecuteDeployment(AssemblyPath, arguments.ToString());
        }

        #endregion


        #region "Private methods"

        private static string NormalizePath(string path)
        {
            return Path.GetFullPath(path).TrimEnd('\\', '/').ToLowerInvariant();
        }

        #endregion
    }
}
