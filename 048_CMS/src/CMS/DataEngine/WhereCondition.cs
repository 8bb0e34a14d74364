using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;

namespace CMS.DataEngine
{
    /// <summary>
    /// Where condition of a query. Values are passed as query parameters.
    /// </summary>
    public class WhereCondition
    {
        #region "Variables"

        private static int mParameterIndex;
        private readonly List<string> mConditions = new List<string>();
        private bool mOrNext;
        private bool mIsOr;

        #endregion


        #region "Properties"

        /// <summary>
        /// Parameters of the condition.
        /// </summary>
        public QueryDataParameters Parameters
        {
            get;
        } = new QueryDataParameters();

        #endregion


        #region "Methods"

        /// <summary>
        /// Adds the condition text joined with AND.
        /// </summary>
        /// <param name="where">Condition text</param>
        public WhereCondition Where(string where)
        {
            if (!string.IsNullOrEmpty(where))
            {
                if (mOrNext && (mConditions.Count > 0))
                {
                    // The conditions so far and the new one become one OR expression
                    string left = ToString();
                    mConditions.Clear();
                    mConditions.Add(left + " OR (" + where + ")");
                    mIsOr = true;
                }
                else
                {
                    if (mIsOr)
                    {
                        mConditions[0] = "(" + mConditions[0] + ")";
                        mIsOr = false;
                    }
                    mConditions.Add("(" + where + ")");
                }
            }
            mOrNext = false;

            return this;
        }


        /// <summary>
        /// Adds the condition joined with AND, with its parameters.
        /// </summary>
        /// <param name="where">Condition</param>
        public WhereCondition Where(WhereCondition where)
        {
            if (where != null)
            {
                Where(where.ToString());
                foreach (var parameter in where.Parameters)
                {
                    Parameters[parameter.Key] = parameter.Value;
                }
            }
            mOrNext = false;

            return this;
        }


        /// <summary>
        /// Adds the condition that the column equals the value (is null for a null value).
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value</param>
        public WhereCondition WhereEquals(string columnName, object value)
        {
            return (value == null) ? Where(columnName + " IS NULL") : Where(columnName + " = " + AddParameter(value));
        }


        /// <summary>
        /// Adds the condition that the column is null.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public WhereCondition WhereNull(string columnName)
        {
            return WhereEquals(columnName, null);
        }


        /// <summary>
        /// Adds the condition that the column (or expression) is less than the value.
        /// </summary>
        /// <param name="columnName">Column name or expression</param>
        /// <param name="value">Value</param>
        public WhereCondition WhereLessThan(string columnName, object value)
        {
            return Where(columnName + " < " + AddParameter(value));
        }


        /// <summary>
        /// Adds the condition that the column value starts with the prefix.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="prefix">Prefix</param>
        public WhereCondition WhereStartsWith(string columnName, string prefix)
        {
            string pattern = (prefix ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("[", "\\[") + "%";

            return Where(columnName + " LIKE " + AddParameter(pattern) + " ESCAPE '\\'");
        }


        /// <summary>
        /// Joins the next added condition with OR instead of AND.
        /// </summary>
        public WhereCondition Or()
        {
            mOrNext = true;
            return this;
        }


        /// <summary>
        /// Adds the condition that compares the column with the value.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="op">Operator</param>
        /// <param name="value">Value</param>
        public WhereCondition Where(string columnName, QueryOperator op, object value)
        {
            switch (op)
            {
                case QueryOperator.LessOrEquals:
                    return Where(columnName + " <= " + AddParameter(value));

                case QueryOperator.GreaterOrEquals:
                    return Where(columnName + " >= " + AddParameter(value));

                default:
                    return WhereEquals(columnName, value);
            }
        }


        /// <summary>
        /// Adds the condition that the column value is one of the IDs that the query selects.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="query">Query</param>
        public WhereCondition WhereIn(string columnName, IObjectQuery query)
        {
            string where = query.WhereCondition.ToString();
            foreach (var parameter in query.WhereCondition.Parameters)
            {
                Parameters[parameter.Key] = parameter.Value;
            }

            return Where(columnName + " IN (SELECT " + BaseInfo.Identifier(query.TypeInfo.IDColumn) + " FROM " + BaseInfo.Identifier(query.TypeInfo.TableName) + ((where != "") ? " WHERE " + where : "") + ")");
        }


        /// <summary>
        /// Returns the condition text.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" AND ", mConditions);
        }


        /// <summary>
        /// Returns the condition text; if <paramref name="expandParameters"/> is true, with the values written in place of the parameters.
        /// </summary>
        /// <param name="expandParameters">If true, the values stand in place of the parameters</param>
        public string ToString(bool expandParameters)
        {
            return expandParameters ? Regex.Replace(ToString(), @"@P\d+\b", match => GetLiteral(Parameters[match.Value])) : ToString();
        }


        internal static string GetLiteral(object value)
        {
            if (value == null)
            {
                return "NULL";
            }

            return ((value is int) || (value is long) || (value is double) || (value is decimal)) ? Convert.ToString(value, CultureInfo.InvariantCulture) : "'" + SqlHelper.EscapeQuotes(Convert.ToString(value, CultureInfo.InvariantCulture)) + "'";
        }


        private string AddParameter(object value)
        {
            string name = "@P" + Interlocked.Increment(ref mParameterIndex);
            Parameters.Add(name, value);

            return name;
        }

        #endregion
    }
}
