namespace CMS.Base
{
    /// <summary>
    /// Container of named values.
    /// </summary>
    public interface ISimpleDataContainer
    {
        /// <summary>
        /// Value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        object this[string columnName]
        {
            get;
            set;
        }


        /// <summary>
        /// Returns the value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        object GetValue(string columnName);


        /// <summary>
        /// Sets the value of the column; returns false if the container has no such column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value</param>
        bool SetValue(string columnName, object value);
    }
}
