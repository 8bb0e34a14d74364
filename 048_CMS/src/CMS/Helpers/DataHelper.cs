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
        /// Keeps in the first table of the data set only the page of rows that starts at the offset; sets the total number of rows before.
        /// </summary>
        /// <param name="ds">Data set</param>
        /// <param name="offset">Index of the first row of the page</param>
        /// <param name="maxRecords">Rows of the page, 0 or less for all rows from the offset</param>
        /// <param name="totalRecords">Returns the number of rows before paging</param>
        public static DataSet TrimDataSetPage(DataSet ds, int offset, int maxRecords, ref int totalRecords)
        {
            var rows = ds.Tables[0].Rows;
            totalRecords = rows.Count;
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                if ((i < offset) || ((maxRecords > 0) && (i >= offset + maxRecords)))
                {
                    rows.RemoveAt(i);
                }
            }

            return ds;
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
        /// Returns the text value of the object's column, or the default value if it has none.
        /// </summary>
        /// <param name="data">Object</param>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Default value</param>
        public static string GetStringValue(DataEngine.BaseInfo data, string columnName, string defaultValue)
        {
            var value = data.GetValue(columnName);

            return (value == null) ? defaultValue : value.ToString();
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
