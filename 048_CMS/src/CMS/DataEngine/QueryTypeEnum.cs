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
        SQLQuery = 0
    }
}
