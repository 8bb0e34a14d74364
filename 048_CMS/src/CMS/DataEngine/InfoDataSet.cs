using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Data set of a query result whose rows can be read as info objects.
    /// </summary>
    /// <typeparam name="TInfo">Info type</typeparam>
    public class InfoDataSet<TInfo> : DataSet, IEnumerable<TInfo>
        where TInfo : AbstractInfo<TInfo>, new()
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ds">Query result, its tables are copied</param>
        public InfoDataSet(DataSet ds)
        {
            foreach (DataTable table in ds.Tables)
            {
                Tables.Add(table.Copy());
            }
        }


        /// <summary>
        /// Returns the rows of the first table as info objects.
        /// </summary>
        public IEnumerator<TInfo> GetEnumerator()
        {
            return Tables[0].Rows.Cast<DataRow>().Select(ObjectQuery<TInfo>.CreateObject).ToList().GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
