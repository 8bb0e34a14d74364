// Stand-in for Microsoft.Web.Administration (IIS configuration), which is not served and needs IIS.
// ServerManager reads and writes an applicationHost.config-style XML file:
//   <configuration><system.applicationHost><applicationPools/><sites/></system.applicationHost>...</configuration>
// The file is applicationHost.config in the folder named by the environment variable IIS_CONFIG_DIR
// (default: <LocalApplicationData>/IISStandIn); the constructor with a path opens that file instead.
using System;
using System.IO;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Access to the configuration of the web server.
    /// </summary>
    public class ServerManager : IDisposable
    {
        /// <summary>
        /// Environment variable naming the folder of applicationHost.config.
        /// </summary>
        public const string CONFIG_DIR_VARIABLE = "IIS_CONFIG_DIR";

        private readonly string mPath;
        private readonly XmlDocument mDocument = new XmlDocument();

        /// <summary>
        /// Opens the server's applicationHost.config (see <see cref="CONFIG_DIR_VARIABLE"/>).
        /// </summary>
        public ServerManager()
            : this(Path.Combine(Environment.GetEnvironmentVariable(CONFIG_DIR_VARIABLE) ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IISStandIn"), "applicationHost.config"))
        {
        }

        /// <summary>
        /// Opens the given configuration file; a missing file is an empty configuration.
        /// </summary>
        public ServerManager(string applicationHostConfigurationPath)
        {
            mPath = applicationHostConfigurationPath;
            if (File.Exists(mPath))
            {
                mDocument.Load(mPath);
            }
            else
            {
                mDocument.LoadXml("<configuration><system.applicationHost><applicationPools /><sites /></system.applicationHost></configuration>");
            }
        }

        private ConfigurationElement ApplicationHost => new ConfigurationElement(new ConfigurationElement(mDocument.DocumentElement).GetOrCreateChild("system.applicationHost"));

        /// <summary>
        /// Sites of the server.
        /// </summary>
        public SiteCollection Sites => new SiteCollection(ApplicationHost.GetOrCreateChild("sites"));

        /// <summary>
        /// Application pools of the server.
        /// </summary>
        public ApplicationPoolCollection ApplicationPools => new ApplicationPoolCollection(ApplicationHost.GetOrCreateChild("applicationPools"));

        /// <summary>
        /// Returns the whole configuration.
        /// </summary>
        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(mDocument);
        }

        /// <summary>
        /// Writes the changes to the file.
        /// </summary>
        public void CommitChanges()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(mPath)));
            mDocument.Save(mPath);
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
