namespace CMS.DataEngine
{
    /// <summary>
    /// Connection to a database that runs queries.
    /// </summary>
    public interface IDataConnection
    {
        /// <summary>
        /// Runs the query and returns the number of the affected rows.
        /// </summary>
        /// <param name="queryText">Query text</param>
        /// <param name="queryType">Query type</param>
        int ExecuteNonQuery(string queryText, QueryTypeEnum queryType = QueryTypeEnum.SQLQuery);


        /// <summary>
        /// Runs the query and returns the first column of its first row.
        /// </summary>
        /// <param name="queryText">Query text</param>
        /// <param name="queryType">Query type</param>
        object ExecuteScalar(string queryText, QueryTypeEnum queryType = QueryTypeEnum.SQLQuery);
    }
}
