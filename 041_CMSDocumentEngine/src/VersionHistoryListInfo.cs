/*
 * Exposes version history records together with user columns as one object type, whose type info
 * is built on the version history type. Its column list merges the user class columns with the
 * version history columns, and its data comes from a single named query that receives the caller's
 * filtering, ordering and paging arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CMS.Synchronization;
using CMS.SettingsProvider;
using CMS.DataEngine;
using CMS.SiteProvider;

using TreeNode = CMS.DocumentEngine.TreeNode;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Class providing VersionHistoryListInfo management.
    /// </summary>
    internal class VersionHistoryListInfo : SynchronizedInfo<VersionHistoryListInfo>
    {
        #region "Properties"

        /// <summary>
        /// Gets the column names of the associated class.
        /// </summary>
        public override List<string> ColumnNames
        {
            get
            {
                // The merged list is built once and then cached, and it is rebuilt only when the
                // type info reports that its columns are invalidated.
                if ((mColumnNames == null) || TypeInfo.ColumnsInvalidated)
                {
                    // These instances are created only to read their column names.
                    VersionHistoryInfo hist = new VersionHistoryInfo();
                    var user = DataClassFactory.NewDataClass("cms.user");

                    mColumnNames = CombineColumnNames(user.ColumnNames, hist.ColumnNames);

                    // Drops the user password column so it is not among the columns reported for
                    // this type.
                    mColumnNames.Remove("UserPassword");
                }
                return mColumnNames;
            }
        }


        /// <summary>
        /// Type information.
        /// </summary>
        public static new TypeInfo TYPEINFO = new TypeInfo("cms.versionhistorylist", VersionHistoryInfo.TYPEINFO);

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public VersionHistoryListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dr">DataRow with the object data</param>
        public VersionHistoryListInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Gets the data set from database.
        /// </summary>
        protected override DataSet GetData(QueryDataParameters parameters, string where, string orderBy, int topN, string columns, bool binaryData, int offset, int maxRecords, ref int totalRecords)
        {
            // All arguments are forwarded unchanged, and totalRecords is passed by reference so
            // the query call can report the full count for paging.
            return SqlHelperClass.ExecuteQuery("cms.versionhistory.selectdocumenthistory", parameters, columns, where, orderBy, topN, offset, maxRecords, ref totalRecords);
        }

        #endregion
    }
}
