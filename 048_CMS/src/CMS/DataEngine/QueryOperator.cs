namespace CMS.DataEngine
{
    /// <summary>
    /// Operator comparing a column with a value in a where condition.
    /// </summary>
    public enum QueryOperator
    {
        /// <summary>
        /// Column = value.
        /// </summary>
        Equals,

        /// <summary>
        /// Column &lt;= value.
        /// </summary>
        LessOrEquals,

        /// <summary>
        /// Column &gt;= value.
        /// </summary>
        GreaterOrEquals
    }
}
