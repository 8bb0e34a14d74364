using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;
using CMS.Synchronization;
using CMS.SettingsProvider;
using CMS.WorkflowEngine;
using CMS.SiteProvider;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Custom document list info used only for listing functionalities which cannot be retrieved using <see cref="DocumentInfo"/>.
    /// </summary>
    internal class DocumentListInfo : SynchronizedInfo<DocumentListInfo>
    {
        #region "Variables"

        /// <summary>
        /// Object type info.
        /// </summary>
        public static TypeInfo TYPEINFO = new TypeInfo("cms.documentlist", DocumentInfo.TYPEINFO)
        {
            HasMetaFiles = false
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
                // The list is rebuilt only when nothing is cached yet or the type info marks its
                // columns as invalidated.
                if (mColumnNames == null || TypeInfo.ColumnsInvalidated)
                {
                    // These four names are added by name, alongside the columns taken from the
                    // class definitions below.
                    string[] documentColumn = new string[] { "Published", "NodeOwnerFullName", "NodeOwnerUserName", "NodeOwnerEmail" };
                    IDataClass documentdataCLass = DataClassFactory.NewDataClass("CMS.Tree");
                    IDataClass documentbase = DataClassFactory.NewDataClass("CMS.Document");
                    IDataClass documentSku = DataClassFactory.NewDataClass("Ecommerce.SKU");
                    WorkflowStepInfo wsi = new WorkflowStepInfo();
                    CultureInfo ci = new CultureInfo();

                    // Combines the listed names with the columns of the workflow step, culture,
                    // document, SKU and tree classes, to describe what the advanced document
                    // listing returns.
                    mColumnNames = CombineColumnNames(documentColumn, wsi.ColumnNames, ci.ColumnNames, documentbase.ColumnNames, documentSku.ColumnNames, documentdataCLass.ColumnNames);
                }

                return mColumnNames;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor for loading the document list info from the given data row.
        /// </summary>
        /// <param name="dr">Data row with the object data</param>
        public DocumentListInfo(DataRow dr)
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
            // Paging is passed to the named query itself, so offset, maxRecords and totalRecords
            // are handled by the database query.
            return SqlHelperClass.ExecuteQuery("cms.document.selectDocumentsAdvanced", parameters, columns, where, orderBy, topN, offset, maxRecords, ref totalRecords);
        }

        #endregion
    }
}
