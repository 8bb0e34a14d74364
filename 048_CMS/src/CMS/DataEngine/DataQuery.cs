namespace CMS.DataEngine
{
    /// <summary>
    /// Query of a class, named by the class name and the query name.
    /// </summary>
    public class DataQuery : IDataQuery
    {
        /// <summary>
        /// Class name of the query.
        /// </summary>
        public string ClassName { get; private set; }


        /// <summary>
        /// Name of the query within the class.
        /// </summary>
        public string QueryName { get; private set; }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="className">Class name</param>
        /// <param name="queryName">Query name</param>
        public DataQuery(string className, string queryName)
        {
            ClassName = className;
            QueryName = queryName;
        }
    }
}
