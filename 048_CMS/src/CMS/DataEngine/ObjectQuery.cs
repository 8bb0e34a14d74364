using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Query that selects the objects of one type from their table.
    /// </summary>
    /// <typeparam name="TInfo">Info type</typeparam>
    public class ObjectQuery<TInfo> : IEnumerable<TInfo>, IObjectQuery
        where TInfo : AbstractInfo<TInfo>, new()
    {
        #region "Variables"

        private readonly ObjectTypeInfo mTypeInfo;
        private readonly WhereCondition mWhere = new WhereCondition();
        private readonly List<string> mColumns = new List<string>();
        private readonly List<string> mOrderBy = new List<string>();
        private int mTopN;
        private DataSet mSource;

        #endregion


        #region "Properties"

        /// <summary>
        /// Result of the query.
        /// </summary>
        public DataSet Result
        {
            get
            {
                if (mSource != null)
                {
                    return GetSourceResult();
                }

                string columns = mColumns.Any() ? string.Join(", ", mColumns.Select(BaseInfo.Identifier)) : "*";
                string where = mWhere.ToString();
                string top = (!ConnectionHelper.IsPostgreSql && (mTopN > 0)) ? "TOP " + mTopN + " " : "";

                string query = "SELECT " + top + columns + " FROM " + BaseInfo.Identifier(mTypeInfo.TableName);
                query += (where != "") ? " WHERE " + where : "";
                query += mOrderBy.Any() ? " ORDER BY " + string.Join(", ", mOrderBy) : "";
                query += (ConnectionHelper.IsPostgreSql && (mTopN > 0)) ? " LIMIT " + mTopN : "";

                return ConnectionHelper.ExecuteQuery(query, mWhere.Parameters);
            }
        }


        /// <summary>
        /// Result of the query, whose rows can be read as info objects.
        /// </summary>
        public InfoDataSet<TInfo> TypedResult
        {
            get
            {
                return new InfoDataSet<TInfo>(Result);
            }
        }


        /// <summary>
        /// Object type of the selected objects.
        /// </summary>
        public string ObjectType
        {
            get
            {
                return mTypeInfo.ObjectType;
            }
        }


        /// <summary>
        /// Type information of the selected objects.
        /// </summary>
        public ObjectTypeInfo TypeInfo
        {
            get
            {
                return mTypeInfo;
            }
        }


        /// <summary>
        /// Where condition of the query.
        /// </summary>
        public WhereCondition WhereCondition
        {
            get
            {
                return mWhere;
            }
        }


        /// <summary>
        /// First object of the result, null if there is none.
        /// </summary>
        public TInfo FirstObject
        {
            get
            {
                return this.FirstOrDefault();
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeInfo">Type information of the selected objects</param>
        public ObjectQuery(ObjectTypeInfo typeInfo)
        {
            mTypeInfo = typeInfo;
        }


        /// <summary>
        /// Constructor of a query of the info type's own type information.
        /// </summary>
        public ObjectQuery()
            : this(new TInfo().TypeInfo)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Makes the query select from the first table of the data set instead of the database.
        /// </summary>
        /// <param name="data">Data set</param>
        public ObjectQuery<TInfo> WithSource(DataSet data)
        {
            mSource = data;
            return this;
        }


        private DataSet GetSourceResult()
        {
            var table = mSource.Tables[0];
            var rows = table.Select(mWhere.ToString(true), string.Join(", ", mOrderBy));
            var result = table.Clone();
            foreach (var row in (mTopN > 0) ? rows.Take(mTopN) : rows)
            {
                result.ImportRow(row);
            }

            var ds = new DataSet();
            ds.Tables.Add(result);

            return ds;
        }


        /// <summary>
        /// Selects only the first <paramref name="topN"/> rows; 0 or less selects all.
        /// </summary>
        /// <param name="topN">Number of rows</param>
        public ObjectQuery<TInfo> TopN(int topN)
        {
            mTopN = topN;
            return this;
        }


        /// <summary>
        /// Adds the column to the selected columns; with none, all are selected.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public ObjectQuery<TInfo> Column(string columnName)
        {
            mColumns.Add(columnName);
            return this;
        }


        /// <summary>
        /// Adds the comma separated columns to the selected columns; null or empty adds none.
        /// </summary>
        /// <param name="columns">Column names separated by commas</param>
        public ObjectQuery<TInfo> Columns(string columns)
        {
            mColumns.AddRange((columns ?? "").Split(',').Select(column => column.Trim()).Where(column => column != ""));
            return this;
        }


        /// <summary>
        /// Adds the condition that compares the column with the value, joined with AND.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="op">Operator</param>
        /// <param name="value">Value</param>
        public ObjectQuery<TInfo> Where(string columnName, QueryOperator op, object value)
        {
            mWhere.Where(columnName, op, value);
            return this;
        }


        /// <summary>
        /// Adds the condition joined with AND.
        /// </summary>
        /// <param name="where">Condition</param>
        public ObjectQuery<TInfo> Where(WhereCondition where)
        {
            mWhere.Where(where);
            return this;
        }


        /// <summary>
        /// Adds the condition text joined with AND.
        /// </summary>
        /// <param name="where">Condition text</param>
        public ObjectQuery<TInfo> Where(string where)
        {
            mWhere.Where(where);
            return this;
        }


        /// <summary>
        /// Selects only the objects of the site, and the global ones (no site) if <paramref name="includeGlobal"/> is true.
        /// </summary>
        /// <param name="siteId">Site ID</param>
        /// <param name="includeGlobal">If true, the global objects are selected too</param>
        public ObjectQuery<TInfo> OnSite(int siteId, bool includeGlobal)
        {
            var where = new WhereCondition().WhereEquals(mTypeInfo.SiteIDColumn, siteId);
            if (includeGlobal)
            {
                where.Or().WhereEquals(mTypeInfo.SiteIDColumn, null);
            }

            return Where(where);
        }


        /// <summary>
        /// Adds the condition joined with AND.
        /// </summary>
        /// <param name="where">Condition</param>
        public ObjectQuery<TInfo> And(WhereCondition where)
        {
            return Where(where);
        }


        /// <summary>
        /// Number of the selected objects.
        /// </summary>
        public int Count
        {
            get
            {
                return Enumerable.Count(this);
            }
        }


        /// <summary>
        /// Adds the condition that the column equals the value.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value</param>
        public ObjectQuery<TInfo> WhereEquals(string columnName, object value)
        {
            mWhere.WhereEquals(columnName, value);
            return this;
        }


        /// <summary>
        /// Adds the condition that the column has a value other than an empty text.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public ObjectQuery<TInfo> WhereNotEmpty(string columnName)
        {
            return Where(BaseInfo.Identifier(columnName) + " IS NOT NULL AND " + BaseInfo.Identifier(columnName) + " <> ''");
        }


        /// <summary>
        /// Adds the condition that the column has no value.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public ObjectQuery<TInfo> WhereNull(string columnName)
        {
            return Where(BaseInfo.Identifier(columnName) + " IS NULL");
        }


        /// <summary>
        /// Adds the condition that the code name column equals the code name.
        /// </summary>
        /// <param name="codeName">Code name</param>
        public ObjectQuery<TInfo> WithCodeName(string codeName)
        {
            return WhereEquals(mTypeInfo.CodeNameColumn, codeName);
        }


        /// <summary>
        /// Orders the result by the columns.
        /// </summary>
        /// <param name="columns">Order by expressions</param>
        public ObjectQuery<TInfo> OrderBy(params string[] columns)
        {
            mOrderBy.AddRange(columns.Where(column => !string.IsNullOrEmpty(column)));
            return this;
        }


        /// <summary>
        /// Returns the objects of the result.
        /// </summary>
        public IEnumerator<TInfo> GetEnumerator()
        {
            var ds = Result;

            return ds.Tables[0].Rows.Cast<DataRow>().Select(CreateObject).ToList().GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        internal static TInfo CreateObject(DataRow dr)
        {
            var info = new TInfo();
            foreach (DataColumn column in dr.Table.Columns)
            {
                info.SetValue(column.ColumnName, dr[column]);
            }

            return info;
        }


        /// <summary>
        /// Returns the result of the query.
        /// </summary>
        /// <param name="query">Query</param>
        public static implicit operator DataSet(ObjectQuery<TInfo> query)
        {
            return query.Result;
        }


        /// <summary>
        /// Returns the first object of the result, null if there is none.
        /// </summary>
        /// <param name="query">Query</param>
        public static implicit operator TInfo(ObjectQuery<TInfo> query)
        {
            return query.FirstObject;
        }

        #endregion
    }
}
