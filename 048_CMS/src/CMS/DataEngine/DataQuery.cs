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


        /// <summary>
        /// Constructor of a query over a source given by <see cref="WithSource(System.Data.DataSet)"/>.
        /// </summary>
        public DataQuery()
        {
        }


        /// <summary>
        /// Data the query reads instead of the database, null for the database.
        /// </summary>
        public System.Data.DataSet SourceData { get; private set; }


        /// <summary>
        /// Makes the query read the data set instead of the database.
        /// </summary>
        /// <param name="data">Data set</param>
        public DataQuery WithSource(System.Data.DataSet data)
        {
            SourceData = data;
            return this;
        }


        /// <summary>
        /// Source that gives the data of the query instead of the database, null for the database.
        /// </summary>
        public DataQuerySource Source { get; private set; }


        /// <summary>
        /// Makes the query take its data from the source instead of the database.
        /// </summary>
        /// <param name="source">Data source</param>
        public DataQuery WithSource(DataQuerySource source)
        {
            Source = source;
            return this;
        }
    }
}
