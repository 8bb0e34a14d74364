using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;
using CMS.Synchronization;
using CMS.SettingsProvider;
using CMS.SiteProvider;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Custom relationship list info used only for listing functionalities which cannot be retrieved using <see cref="RelationshipInfo"/>.
    /// </summary>
    internal class RelationshipListInfo : SynchronizedInfo<RelationshipListInfo>
    {
        #region "Variables"

        /// <summary>
        /// Object type info.
        /// </summary>
        public static TypeInfo TYPEINFO = new TypeInfo("cms.relationshiplist", RelationshipInfo.TYPEINFO)
        {
            AllowDataExport = true
        };

        #endregion


        #region "Properties"

        /// <summary>
        /// Columns enumeration.
        /// </summary>
        public override List<string> ColumnNames
        {
            get
            {
                // The fixed list is combined again on every read, since nothing caches it here.
                // These names describe the rows returned by the relationship listing query.
                return CombineColumnNames("LeftNodeID", "LeftNodeGUID", "LeftNodeName", "RelationshipName", "RelationshipNameID", "RightNodeID", "RightNodeGUID", "RightNodeName", "RelationshipDisplayName", "RelationshipCustomData");
            }
        }
        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RelationshipListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor for loading the object from the given data row.
        /// </summary>
        /// <param name="dr">Data row with the object data</param>
        public RelationshipListInfo(DataRow dr)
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
            // The named query supplies node names next to relationship names. Paging and
            // totalRecords are handled by the query.
            return SqlHelperClass.ExecuteQuery("cms.relationship.selectallasnames", parameters, columns, where, orderBy, topN, offset, maxRecords, ref totalRecords);
        }

        #endregion
    }
}
