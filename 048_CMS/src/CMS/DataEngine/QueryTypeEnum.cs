namespace CMS.DataEngine
{
    /// <summary>
    /// Type of the query text.
    /// </summary>
    public enum QueryTypeEnum
    {
        /// <summary>
        /// Plain SQL text.
        /// </summary>
        SQLQuery = 0,

        /// <summary>
        /// Name of a stored procedure.
        /// </summary>
        StoredProcedure = 1
    }
}
