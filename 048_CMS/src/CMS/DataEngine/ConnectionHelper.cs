using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

using Npgsql;
using NpgsqlTypes;

namespace CMS.DataEngine
{
    /// <summary>
    /// Runs the queries of the system over ADO.NET. The connection string named <see cref="CONNECTION_STRING_NAME"/> says the provider:
    /// PostgreSQL (Npgsql) when its provider name is Npgsql or it names a Host, else SQL Server.
    /// </summary>
    public static class ConnectionHelper
    {
        #region "Constants"

        /// <summary>
        /// Name of the connection string in the configuration file.
        /// </summary>
        public const string CONNECTION_STRING_NAME = "CMSConnectionString";

        #endregion


        #region "Variables"

        private static string mConnectionString;
        private static bool? mIsPostgreSql;

        #endregion


        #region "Properties"

        /// <summary>
        /// Connection string of the database. Taken from the configuration file unless set.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return mConnectionString ?? (mConnectionString = ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME]?.ConnectionString);
            }
            set
            {
                mConnectionString = value;
                mIsPostgreSql = null;
            }
        }


        /// <summary>
        /// True if a connection string is set or configured.
        /// </summary>
        public static bool IsConnectionStringInitialized
        {
            get
            {
                return !String.IsNullOrEmpty(ConnectionString);
            }
        }


        /// <summary>
        /// True if the database is PostgreSQL.
        /// </summary>
        public static bool IsPostgreSql
        {
            get
            {
                if (mIsPostgreSql == null)
                {
                    var settings = ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME];
                    bool npgsqlProvider = (settings != null) && (settings.ConnectionString == ConnectionString) && String.Equals(settings.ProviderName, "Npgsql", StringComparison.OrdinalIgnoreCase);

                    mIsPostgreSql = npgsqlProvider || (ConnectionString ?? "").IndexOf("Host=", StringComparison.OrdinalIgnoreCase) >= 0;
                }

                return mIsPostgreSql.Value;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Runs the query and returns its result.
        /// </summary>
        /// <param name="queryText">Query text</param>
        /// <param name="parameters">Query parameters (can be null)</param>
        public static DataSet ExecuteQuery(string queryText, QueryDataParameters parameters)
        {
            using (var connection = OpenConnection())
            using (var command = CreateCommand(connection, queryText, parameters))
            using (var reader = command.ExecuteReader())
            {
                var ds = new DataSet();
                var table = new DataTable();
                table.Load(reader);
                ds.Tables.Add(table);

                return ds;
            }
        }


        /// <summary>
        /// Runs the query and returns the number of the affected rows.
        /// </summary>
        /// <param name="queryText">Query text</param>
        /// <param name="parameters">Query parameters (can be null)</param>
        public static int ExecuteNonQuery(string queryText, QueryDataParameters parameters)
        {
            using (var connection = OpenConnection())
            using (var command = CreateCommand(connection, queryText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Runs the query and returns the first column of its first row.
        /// </summary>
        /// <param name="queryText">Query text</param>
        /// <param name="parameters">Query parameters (can be null)</param>
        public static object ExecuteScalar(string queryText, QueryDataParameters parameters)
        {
            using (var connection = OpenConnection())
            using (var command = CreateCommand(connection, queryText, parameters))
            {
                return command.ExecuteScalar();
            }
        }


        /// <summary>
        /// Returns a connection to the database of the given connection string.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        public static GeneralConnection GetConnection(string connectionString)
        {
            return new GeneralConnection(connectionString);
        }


        private static DbConnection OpenConnection()
        {
            if (String.IsNullOrEmpty(ConnectionString))
            {
                throw new InvalidOperationException("[ConnectionHelper]: The connection string '" + CONNECTION_STRING_NAME + "' is not set.");
            }

            DbProviderFactory factory = IsPostgreSql
                ? NpgsqlFactory.Instance
                : (DbProviderFactory)Type.GetType("System.Data.SqlClient.SqlClientFactory, System.Data, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", true).GetField("Instance").GetValue(null);

            var connection = factory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            connection.Open();

            return connection;
        }


        private static DbCommand CreateCommand(DbConnection connection, string queryText, QueryDataParameters parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = queryText;

            if (parameters != null)
            {
                foreach (var item in parameters)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = item.Key;
                    parameter.Value = item.Value ?? DBNull.Value;

                    // Text is sent untyped, so PostgreSQL compares it with a column of any type as SQL Server does
                    var npgsqlParameter = parameter as NpgsqlParameter;
                    if ((npgsqlParameter != null) && (item.Value is string))
                    {
                        npgsqlParameter.NpgsqlDbType = NpgsqlDbType.Unknown;
                    }

                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }

        #endregion
    }
}
