namespace CMS.DataEngine
{
    /// <summary>
    /// Where condition of a query with its parameters.
    /// </summary>
    public class DataQuerySettings
    {
        /// <summary>
        /// Where condition text.
        /// </summary>
        public string WhereCondition { get; set; }


        /// <summary>
        /// Parameters of the where condition.
        /// </summary>
        public QueryDataParameters Parameters { get; set; } = new QueryDataParameters();
    }
}
