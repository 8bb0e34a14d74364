namespace CMS.DataEngine
{
    /// <summary>
    /// Query that reads the data of a class.
    /// </summary>
    public interface IDataQuery
    {
        /// <summary>
        /// Class name of the query.
        /// </summary>
        string ClassName { get; }


        /// <summary>
        /// Name of the query within the class.
        /// </summary>
        string QueryName { get; }
    }
}
