using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Microsoft.Web.Administration;

namespace WinAppFoundation
{
    /// <summary>
    /// Manages the sites, applications and application pools of the local IIS.
    /// Changes are kept in memory until <see cref="CommitChanges"/>.
    /// </summary>
    public class IISManager : IDisposable
    {
        #region "Variables"

        private readonly ServerManager mServerManager = new ServerManager();

        #endregion


        #region "Properties"

        /// <summary>
        /// Log of the manager, or null.
        /// </summary>
        private IMessageLog MessageLog { get; set; }


        /// <summary>
        /// Sites of the IIS.
        /// </summary>
        public IEnumerable<WebSite> Sites
        {
            get
            {
                return mServerManager.Sites.Select(site => new WebSite(site)).ToList();
            }
        }


        /// <summary>
        /// Name of the default web site (the one with the lowest id), or null when there is no site.
        /// </summary>
        public string DefaultWebSite
        {
            get
            {
                return mServerManager.Sites.OrderBy(site => site.Id).FirstOrDefault()?.Name;
            }
        }


        /// <summary>
        /// Physical root folder of the default web site, or null.
        /// </summary>
        public string IISDirectory
        {
            get
            {
                Site site = mServerManager.Sites.OrderBy(s => s.Id).FirstOrDefault();
                string path = site?.Applications["/"]?.VirtualDirectories.FirstOrDefault(d => d.Path == "/")?.PhysicalPath;
                return (path != null) ? Environment.ExpandEnvironmentVariables(path) : null;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="log">Log, or null</param>
        public IISManager(IMessageLog log = null)
        {
            MessageLog = log;
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the application whose root folder is the directory, or null.
        /// </summary>
        /// <param name="directory">Physical folder</param>
        /// <param name="site">Site of the application</param>
        public Application GetApplicationForDirectory(string directory, out WebSite site)
        {
            string wanted = NormalizePath(directory);
            foreach (Site s in mServerManager.Sites)
            {
                foreach (Application application in s.Applications)
                {
                    if (application.VirtualDirectories.Any(d => (d.Path == "/") && (NormalizePath(Environment.ExpandEnvironmentVariables(d.PhysicalPath ?? "")) == wanted)))
                    {
                        site = new WebSite(s);
                        return application;
                    }
                }
            }

            site = null;
            return null;
        }


        /// <summary>
        /// Stops the application pool.
        /// </summary>
        /// <param name="name">Name of the pool</param>
        public void StopPool(string name)
        {
            ApplicationPool pool = mServerManager.ApplicationPools[name];
            if ((pool != null) && (pool.State != ObjectState.Stopped))
            {
                MessageLog?.LogEvent("Stopping application pool '" + name + "'.", EventTypeEnum.Details);
                pool.Stop();
            }
        }


        /// <summary>
        /// Removes the application pool.
        /// </summary>
        /// <param name="name">Name of the pool</param>
        public void DeletePool(string name)
        {
            ApplicationPool pool = mServerManager.ApplicationPools[name];
            if (pool != null)
            {
                MessageLog?.LogEvent("Removing application pool '" + name + "'.", EventTypeEnum.Details);
                mServerManager.ApplicationPools.Remove(pool);
            }
        }


        /// <summary>
        /// Saves the changes to the IIS configuration.
        /// </summary>
        public void CommitChanges()
        {
            mServerManager.CommitChanges();
        }


        /// <inheritdoc />
        public void Dispose()
        {
            mServerManager.Dispose();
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
