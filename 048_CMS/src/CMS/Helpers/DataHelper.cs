using System.Data;

namespace CMS.Helpers
{
    /// <summary>
    /// Data methods.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// True if the data set is null or its first table has no rows.
        /// </summary>
        /// <param name="ds">Data set</param>
        public static bool DataSourceIsEmpty(DataSet ds)
        {
            return (ds == null) || (ds.Tables.Count == 0) || (ds.Tables[0].Rows.Count == 0);
        }


        /// <summary>
        /// Returns the value, or the default value when the value is null or empty.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static string GetNotEmpty(string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
