using System;
using System.Data.Common;

using Npgsql;

namespace CMS.DataEngine
{
    /// <summary>
    /// Connection over ADO.NET to the database of a connection string: PostgreSQL (Npgsql) when it names a Host, else SQL Server.
    /// The connection opens on the first query and closes when disposed.
    /// </summary>
    public class GeneralConnection : IDataConnection, IDisposable
    {
        #region "Variables"

        private readonly string mConnectionString;
        private DbConnection mConnection;

        #endregion


        #region "Methods"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        public GeneralConnection(string connectionString)
        {
            mConnectionString = connectionString;
        }


        /// <summary>
        /// Runs the query and returns the number of the affected rows.
        /// </summary>
        public int ExecuteNonQuery(string queryText, QueryTypeEnum queryType = QueryTypeEnum.SQLQuery)
        {
            using (var command = CreateCommand(queryText))
            {
                return command.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Runs the query and returns the first column of its first row.
        /// </summary>
        public object ExecuteScalar(string queryText, QueryTypeEnum queryType = QueryTypeEnum.SQLQuery)
        {
            using (var command = CreateCommand(queryText))
            {
                return command.ExecuteScalar();
            }
        }


        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Dispose()
        {
            mConnection?.Dispose();
            mConnection = null;
        }


        private DbCommand CreateCommand(string queryText)
        {
            if (mConnection == null)
            {
                DbProviderFactory factory = (mConnectionString ?? "").IndexOf("Host=", StringComparison.OrdinalIgnoreCase) >= 0
                    ? NpgsqlFactory.Instance
                    : (DbProviderFactory)Type.GetType("System.Data.SqlClient.SqlClientFactory, System.Data, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", true).GetField("Instance").GetValue(null);

                mConnection = factory.CreateConnection();
                mConnection.ConnectionString = mConnectionString;
                mConnection.Open();
            }

            var command = mConnection.CreateCommand();
            command.CommandText = queryText;

            return command;
        }

        #endregion
    }
}
