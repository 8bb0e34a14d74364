using System.Data;

namespace CMS.DataEngine
{
    /// <summary>
    /// Source of the data of a query that does not read the database, e.g. an outside service.
    /// </summary>
    public abstract class DataQuerySource
    {
        /// <summary>
        /// Returns the name of the source.
        /// </summary>
        protected abstract string GetDataSourceName();


        /// <summary>
        /// Returns the data of the query; sets the total number of records into the parameters.
        /// </summary>
        /// <param name="parameters">Parameters of the query</param>
        public abstract DataSet GetData(DataQuerySourceParameters parameters);
    }
}
