using System;
using System.Data;

namespace CMS.Helpers
{
    /// <summary>
    /// Data methods.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// True if the data table is null or has no rows.
        /// </summary>
        /// <param name="dt">Data table</param>
        public static bool DataSourceIsEmpty(DataTable dt)
        {
            return (dt == null) || (dt.Rows.Count == 0);
        }


        /// <summary>
        /// Returns true if the value is null, DBNull or an empty string.
        /// </summary>
        /// <param name="value">Value</param>
        public static bool IsEmpty(object value)
        {
            return (value == null) || (value == DBNull.Value) || ((value as string) == "");
        }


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


        /// <summary>
        /// Returns the parent path of the path, e.g. "/a" for "/a/b" and "/" for "/a".
        /// </summary>
        /// <param name="path">Path</param>
        public static string GetParentPath(string path)
        {
            int slash = path.TrimEnd('/').LastIndexOf('/');

            return (slash <= 0) ? "/" : path.Substring(0, slash);
        }
    }
}
