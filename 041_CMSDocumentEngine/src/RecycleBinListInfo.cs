using System.Data;
using System.Collections.Generic;

using CMS.DataEngine;
using CMS.Synchronization;
using CMS.SettingsProvider;


namespace CMS.DocumentEngine
{
    /// <summary>
    /// Custom recycle bin list info used only for listing functionalities which cannot be retrieved using <see cref="VersionHistoryInfo"/>.
    /// </summary>
    internal class RecycleBinListInfo : SynchronizedInfo<RecycleBinListInfo>
    {
        #region "Variables"

        /// <summary>
        /// Object type info.
        /// </summary>
        public static TypeInfo TYPEINFO = new TypeInfo("cms.documentrecyclebinlist", VersionHistoryInfo.TYPEINFO);

        #endregion


        #region "Properties"

        /// <summary>
        /// Columns enumeration.
        /// </summary>
        public override List<string> ColumnNames
        {
            get
            {
                // The combined list is cached in mColumnNames and is rebuilt only when missing or
                // when the type info invalidates its columns.
                if (mColumnNames == null || TypeInfo.ColumnsInvalidated)
                {
                    VersionHistoryInfo infoH = new VersionHistoryInfo();
                    DataClassInfo infoClass = new DataClassInfo();

                    // The recycle bin listing returns version history columns together with data
                    // class columns, so both sets are merged.
                    mColumnNames = CombineColumnNames(infoH.ColumnNames, infoClass.ColumnNames);
                }

                return mColumnNames;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RecycleBinListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor for loading the object from the given data row.
        /// </summary>
        /// <param name="dr">Data row with the object data</param>
        public RecycleBinListInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion


        #region "Data methods"

        /// <summary>
        /// Gets the data set based on the given query parameters.
        /// </summary>
        /// <param name="parameters">Query parameters</param>
        /// <param name="where">Where condition</param>
        /// <param name="orderBy">Order by</param>
        /// <param name="topN">Top N</param>
        /// <param name="columns">Selected columns</param>
        /// <param name="binaryData">Include binary data</param>
        /// <param name="offset">Offset</param>
        /// <param name="maxRecords">Max rows</param>
        /// <param name="totalRecords">Total records</param>
        protected override DataSet GetData(QueryDataParameters parameters, string where, string orderBy, int topN, string columns, bool binaryData, int offset, int maxRecords, ref int totalRecords)
        {
            // Reads the recycle bin through the named version history query. Paging and
            // totalRecords are handled by that query.
            return SqlHelperClass.ExecuteQuery("cms.versionhistory.selectrecyclebin", parameters, columns, where, orderBy, topN, offset, maxRecords, ref totalRecords);
        }
        #endregion
    }
}
