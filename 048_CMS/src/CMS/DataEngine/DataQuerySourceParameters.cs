namespace CMS.DataEngine
{
    /// <summary>
    /// Parameters of a query handed to a <see cref="DataQuerySource"/>.
    /// </summary>
    public class DataQuerySourceParameters
    {
        /// <summary>
        /// Settings of the query.
        /// </summary>
        public DataQuerySettings Settings { get; set; } = new DataQuerySettings();


        /// <summary>
        /// Index of the first record of the page.
        /// </summary>
        public int Offset { get; set; }


        /// <summary>
        /// Records of the page, 0 for all.
        /// </summary>
        public int MaxRecords { get; set; }


        /// <summary>
        /// Total number of records, set by the source.
        /// </summary>
        public int TotalRecords { get; set; }
    }
}
