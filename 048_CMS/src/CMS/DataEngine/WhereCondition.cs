using System.Collections.Generic;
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
                mConditions.Add("(" + where + ")");
            }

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
        /// Returns the condition text.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" AND ", mConditions);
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
