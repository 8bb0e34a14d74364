using System;
using System.Data;

using CMS.DataEngine;
using CMS.GlobalHelper;
using CMS.Synchronization;
using CMS.SettingsProvider;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// DocumentInfo.
    /// Represents only NON synchronized data of documents.
    /// Documents are processed by syncrhonization based on these NON synchronized data.
    /// </summary>
    public class DocumentInfo : SynchronizedInfo<DocumentInfo>
    {
        #region "Variables"

        /// <summary>
        /// Object type info.
        /// </summary>
        public static TypeInfo TYPEINFO = TreeNode.TYPEINFO;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentInfo()
            : base(TYPEINFO)
        {
        }

        #endregion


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

            // All matching nodes are loaded through TreeProvider, limited only by topN. offset and
            // maxRecords are not applied here, unlike NodeInfo.GetData, which pages the result.
            DataSet ds = tp.SelectNodes("##ALL##", "/%", "##ALL##", false, null, where, orderBy, -1, true, topN, columns);

            // totalRecords is the number of rows actually loaded, so when topN limits the
            // selection it never exceeds topN.
            totalRecords = DataHelper.GetItemsCount(ds);
            return ds;
        }


        /// <summary>
        /// Creates a new instance of the DocumentInfo.
        /// </summary>
        public static DocumentInfo GetInstance()
        {
            return new DocumentInfo();
        }


        /// <summary>
        /// Returns the full where condition with quick filters.
        /// </summary>
        /// <param name="where">Original where condition</param>
        /// <param name="objectType">Child object type name</param>
        protected override string GetChildWhereCondition(string where, string objectType)
        {
            // Only the three document variant and combination types get an extra filter. Every
            // other child type passes through unchanged to the base condition.
            switch (objectType)
            {
                // Filter document variants (only selecting variants, the whole document graph is selected automatically)
                case "om.documentmvtvariant":
                    where = SqlHelperClass.AddWhereCondition(where, "MVTVariantDocumentID IS NOT NULL");
                    // The IS NOT NULL filter limits the children to variant rows tied to a
                    // document.
                    break;

                // Filter document combinations (only selecting combinations, the whole document graph is selected automatically)
                case "om.documentmvtcombination":
                    where = SqlHelperClass.AddWhereCondition(where, "MVTCombinationDocumentID IS NOT NULL");
                    break;

                // Filter document variants (only selecting variants, the whole document graph is selected automatically)
                case "om.documentpersonalizationvariant":
                    where = SqlHelperClass.AddWhereCondition(where, "VariantDocumentID IS NOT NULL");
                    // Uses VariantDocumentID, the column this type keys its document link on,
                    // rather than an MVT column.
                    break;
            }

            // Process standard child conditions
            return base.GetChildWhereCondition(where, objectType);
        }
    }
}
