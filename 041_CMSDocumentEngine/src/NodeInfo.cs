using System.Data;

using CMS.DataEngine;
using CMS.GlobalHelper;
using CMS.Synchronization;
using CMS.SettingsProvider;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Tree node info object.
    /// </summary>
    internal class NodeInfo : SynchronizedInfo<NodeInfo>
    {
        #region "Variables"

        /// <summary>
        /// Object type info
        /// </summary>
        public static TypeInfo TYPEINFO = new TypeInfo(null, "cms.node", "CMS.Tree", "NodeID", null, "NodeGUID",
            "NodeGUID", "NodeName", null, "NodeSiteID", null, null, null,
            new object[,] { { "NodeClassID", "cms.documenttype", true }, { "NodeSKUID", "ecommerce.sku", false }, { "NodeOwner", "cms.user", false }, { "NodeGroupID", "community.group", false } }, null)
        {
            // Nodes carry no metafiles. NodeGroupID is the column that ties a node to its group.
            HasMetaFiles = false,
            GroupIDColumn = "NodeGroupID",
        };

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NodeInfo()
            : base(TYPEINFO)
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
            // Use tree provider to retrieve the nodes
            TreeProvider tp = new TreeProvider();

            // Same node selection as DocumentInfo.GetData. Here, though, the whole result is
            // loaded first and paged afterwards in memory.
            DataSet ds = tp.SelectNodes("##ALL##", "/%", "##ALL##", false, null, where, orderBy, -1, true, topN, columns);

            // Is paging requested
            if (maxRecords > 0)
            {
                // Paging happens after loading. With offset 20 and maxRecords 10, rows 20 to 29
                // are kept, and RestrictPage sets totalRecords through the ref argument.
                return DataHelper.RestrictPage(ds, offset, maxRecords, ref totalRecords);
            }

            // Without paging, totalRecords is just the count of loaded rows.
            totalRecords = DataHelper.GetItemsCount(ds);
            return ds;
        }


        /// <summary>
        /// Creates a new instance of NodeInfo.
        /// </summary>
        public static NodeInfo GetInstance()
        {
            return new NodeInfo();
        }
        #endregion
    }
}
