using System;
using System.Data;
using System.Data.SqlClient;

namespace Installer
{
    /// <summary>
    /// Queries a SQL Server for the installer.
    /// </summary>
    public static class SqlServerHelper
    {
        /// <summary>
        /// Builds the connection string of an instance.
        /// </summary>
        /// <param name="server">Server name</param>
        /// <param name="database">Database name, or null for none</param>
        /// <param name="windowsAuthentication">If true, the Windows account is used</param>
        /// <param name="userName">SQL login</param>
        /// <param name="password">SQL password</param>
        public static string GetCMSConnectionString(string server, string database, bool windowsAuthentication, string userName, string password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = server, PersistSecurityInfo = false, ConnectTimeout = 240 };
            if (!string.IsNullOrEmpty(database))
            {
                builder.InitialCatalog = database;
            }

            if (windowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = userName;
                builder.Password = password;
            }

            return builder.ConnectionString;
        }


        /// <summary>
        /// Returns true if the server version is at least the given one ("11.x.x.x": x matches any part).
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="requiredVersion">Required version</param>
        public static bool ValidateVersion(string connectionString, string requiredVersion)
        {
            string[] required = requiredVersion.Split('.');
            string[] actual;
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                actual = connection.ServerVersion.Split('.');
            }

            for (int i = 0; i < required.Length && i < actual.Length; i++)
            {
                if (int.TryParse(required[i], out int need))
                {
                    int have = int.Parse(actual[i]);
                    if (have != need)
                    {
                        return have > need;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Returns true if the database exists on the server.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="databaseName">Database name</param>
        public static bool DatabaseExists(string connectionString, string databaseName)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand("SELECT COUNT(*) FROM master.dbo.sysdatabases WHERE name = @name", connection))
            {
                command.Parameters.AddWithValue("@name", databaseName);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }


        /// <summary>
        /// Returns true if the login may create databases.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        public static bool CanCreateDatabase(string connectionString)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand("SELECT HAS_PERMS_BY_NAME(NULL, NULL, 'CREATE ANY DATABASE')", connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) == 1;
            }
        }


        /// <summary>
        /// Runs the query and returns its result.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="query">Query text</param>
        public static DataSet ExecuteQuery(string connectionString, string query)
        {
            var result = new DataSet();
            using (var adapter = new SqlDataAdapter(query, connectionString))
            {
                adapter.Fill(result);
            }

            return result;
        }
    }
}
