namespace CMS.DatabaseHelper
{
    /// <summary>
    /// Database helper methods of the installers.
    /// </summary>
    public static class CMSDatabaseHelper
    {
        /// <summary>
        /// Returns the SQL Server connection string.
        /// </summary>
        /// <param name="sqlServerAuthentication">True for SQL Server authentication, false for Windows authentication</param>
        /// <param name="server">Server name</param>
        /// <param name="database">Database name; empty for a connection to the server only</param>
        /// <param name="userName">User name (SQL Server authentication)</param>
        /// <param name="password">Password (SQL Server authentication)</param>
        public static string GetConnectionString(bool sqlServerAuthentication, string server, string database, string userName, string password)
        {
            string connectionString = "Data Source=" + server + ";";
            if (!string.IsNullOrEmpty(database))
            {
                connectionString += "Initial Catalog=" + database + ";";
            }

            if (sqlServerAuthentication)
            {
                connectionString += "Persist Security Info=False;User ID=" + userName + ";Password=" + password + ";";
            }
            else
            {
                connectionString += "Integrated Security=True;";
            }

            return connectionString + "Connect Timeout=240;";
        }
    }
}
