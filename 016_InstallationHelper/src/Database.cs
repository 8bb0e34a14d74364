using System;
using System.Data;
using System.Data.SqlClient;

namespace InstallationHelper
{
    public class Database
    {
        #region "Public methods"

        /// <summary>
        /// Checks Database connection string & connection
        /// </summary>
        public static string TestConnection(string connectionString)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                // Opening and closing at once only proves the server accepts the string; null
                // means success, otherwise the exception text is returned for display.
                conn.Open();
                conn.Close();
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// Returns specified connection String hotfix version
        /// </summary>
        public static int GetHotfixVersion(string connString)
        {
            // Any query error makes RunQuery return null, which falls through to 0.
            DataSet data = RunQuery(connString, "SELECT TOP 1 KeyValue FROM CMS_SettingsKey WHERE KeyName = N'CMSHotfixVersion'");
            // Missing data, an empty result or a failed query all give 0, so 0 means "no hotfix
            // value found" rather than hotfix zero.
            if (data != null && data.Tables != null && (data.Tables.Count == 1) && (data.Tables[0].Rows.Count > 0))
            {
                object result = data.Tables[0].Rows[0][0];
                if (result != DBNull.Value)
                {
                    try
                    {
                        return Convert.ToInt32(result);
                    }
                    catch
                    {
                        // A value that is present but not convertible to Int32 is told apart from
                        // a missing one by returning -1.
                        return -1;
                    }
                }
            }
            return 0;
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Executes query in DB.
        /// </summary>
        private static void RunNonQuery(string connectionString, string query)
        {
            //Open a connection to SQL Server Using C# and execute 
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(query, conn);

            try
            {
                conn.Open();
                // Failures are swallowed, so callers cannot learn whether the statement ran.
                command.ExecuteNonQuery();
            }
            catch
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Executes query in DB.
        /// Returns null, if query returned an error
        /// </summary>
        public static DataSet RunQuery(string connectionString, string query)
        {
            // Open a connection to SQL Server Using C# and execute            
            SqlConnection conn = new SqlConnection(connectionString);
            SqlDataAdapter adapter = new SqlDataAdapter(query, conn);

            DataSet data = null;

            try
            {
                // Fill would open the connection itself, but opening first leaves it open after a
                // successful fill, so it is closed here.
                conn.Open();

                data = new DataSet();
                adapter.Fill(data);
                conn.Close();
            }
            catch
            {
                conn.Close();
                // Any failure, including a bad connection string, yields null, so callers must
                // treat null as "error" and not as "no rows".
                return null;
            }

            return data;
        }


        /// <summary>
        /// Deletes DB. Returns ErrorMessage (empty string if DB was deleted).
        /// </summary>
        public static string DeleteDB(string dbName, string connectionString)
        {
            if (string.IsNullOrEmpty(dbName) || string.IsNullOrEmpty(connectionString))
            {
                return "Connection string or DB name missing.";
            }

            // Doubling ']' keeps the name inside the bracket quoting, so "a]b" becomes [a]]b] and
            // cannot end the identifier early.
            string quotedName = dbName.Replace("]", "]]");

            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                // Open a connection to SQL Server Using C# and delete spec. database
                conn.Open();
                if (conn.State != ConnectionState.Open)
                {
                    return "Failed to open connection";
                }

                SqlCommand comandr;
                try
                {
                    // Switching to master first lets the current database be dropped from this
                    // same connection.
                    comandr = new SqlCommand("USE master", conn);
                    comandr.ExecuteNonQuery();
                    // ROLLBACK IMMEDIATE disconnects other sessions, because DROP DATABASE fails
                    // while any other connection is using the database.
                    comandr = new SqlCommand("ALTER DATABASE [" + quotedName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE ", conn);
                    comandr.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    return "Failed to set single-user mode: " + ex.Message;
                }

                try
                {
                    comandr = new SqlCommand("DROP DATABASE [" + quotedName + "] ", conn);
                    comandr.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // The message uses the name as passed in, not the escaped form.
                    return "Failed to delete '" + dbName + "': " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                return "Failed: " + ex.Message;
            }
            finally
            {
                // Runs on every return path, including the early error returns inside the try.
                conn.Close();
            }

            // An empty string, not null, signals success, unlike TestConnection.
            return string.Empty;
        }


        /// <summary>
        /// Returns DB name from connection string.
        /// </summary>
        public static string GetDBNameFromConnString(string connString)
        {
            // The installers write the name as "Initial Catalog"; the builder reads it under that key and its synonym "Database"
            return string.IsNullOrEmpty(connString) ? null : new SqlConnectionStringBuilder(connString).InitialCatalog;
        }


        /// <summary>
        /// Returns number of running sites for the given connection string.
        /// If connection is broken, returns 0.
        /// </summary>
        public static int GetRunningSitesCount(string connString)
        {
            // The filter is appended verbatim into SQL by GetSitesCount.
            return GetSitesCount(connString, "SiteStatus='RUNNING'");
        }


        /// <summary>
        /// Returns number of sites satisfying given condition
        /// </summary>
        public static int GetSitesCount(string connString, string where)
        {
            // The where text is inserted as raw SQL, so it must be a complete valid condition;
            // null or empty counts all sites.
            DataSet data = RunQuery(connString, "SELECT COUNT(SiteID) FROM CMS_Site" + (!string.IsNullOrEmpty(where) ? " WHERE " + where : string.Empty));

            if (data != null)
            {
                if ((data.Tables.Count > 0))
                {
                    // COUNT always returns exactly one row, so Rows[0] exists whenever a table
                    // came back.
                    return Convert.ToInt32(data.Tables[0].Rows[0][0]);
                }
            }
            else
            {
                // Invalid connection string
                return 0;
            }
            return 0;
        }


        /// <summary>
        /// Returns Dataset with running sites list.
        /// </summary>
        public static DataSet GetSitesList(string connString)
        {
            return RunQuery(connString, "SELECT SiteDisplayName, SiteDomainName FROM CMS_Site WHERE SiteStatus='RUNNING'");
        }

        #endregion
    }
}
