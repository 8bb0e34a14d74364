namespace CMS.Base
{
    /// <summary>
    /// Container of column values, e.g. the data an edit form loads and saves.
    /// </summary>
    public interface IDataContainer
    {
        /// <summary>
        /// Returns the value of the column, null if there is none.
        /// </summary>
        /// <param name="columnName">Column name</param>
        object GetValue(string columnName);


        /// <summary>
        /// Sets the value of the column; returns true if the container has the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value</param>
        bool SetValue(string columnName, object value);
    }
}
