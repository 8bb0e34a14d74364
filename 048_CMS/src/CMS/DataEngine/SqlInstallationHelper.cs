using System;
using System.Configuration;
using System.IO;
using System.Linq;

using CMS.Base;

namespace CMS.DataEngine
{
    /// <summary>
    /// Database checks of the installation and hotfix tools.
    /// </summary>
    public static class SqlInstallationHelper
    {
        /// <summary>
        /// Returns true if the application keeps part of its data in a separate database: its configuration
        /// (the web application's web.config when <see cref="SystemContext.UseWebApplicationConfiguration"/> is set)
        /// names a CMS connection string beside <see cref="ConnectionHelper.CONNECTION_STRING_NAME"/>.
        /// </summary>
        public static bool DatabaseIsSeparated()
        {
            var connectionStrings = ConfigurationManager.ConnectionStrings;
            if (SystemContext.UseWebApplicationConfiguration)
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(SystemContext.WebApplicationPhysicalPath, "web.config") };
                connectionStrings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings;
            }

            return connectionStrings.Cast<ConnectionStringSettings>()
                                    .Any(s => s.Name.StartsWith("CMS", StringComparison.OrdinalIgnoreCase) && !s.Name.Equals(ConnectionHelper.CONNECTION_STRING_NAME, StringComparison.OrdinalIgnoreCase));
        }


        /// <summary>
        /// Opens a connection to the database and runs a test query. Returns the exception of a failure, or null.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        public static Exception TestConnection(string connectionString)
        {
            try
            {
                using (var connection = ConnectionHelper.GetConnection(connectionString))
                {
                    connection.ExecuteScalar("SELECT 1");
                }
            }
            catch (Exception ex)
            {
                return ex;
            }

            return null;
        }


        /// <summary>
        /// Returns the default schema of the user of the connection.
        /// </summary>
        /// <param name="connection">Database connection</param>
        public static string GetCurrentDefaultSchema(IDataConnection connection)
        {
            return connection.ExecuteScalar("SELECT SCHEMA_NAME()") as string;
        }
    }
}
