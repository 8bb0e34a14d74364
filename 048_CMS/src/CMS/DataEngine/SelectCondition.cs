using System;
using System.Collections.Generic;
using System.Linq;

using CMS.Helpers;

namespace CMS.DataEngine
{
    /// <summary>
    /// Condition that selects the rows whose integer column has one of the values.
    /// </summary>
    public class SelectCondition : IDisposable
    {
        /// <summary>
        /// Condition text. The values are checked as integers; with none, the condition selects nothing.
        /// </summary>
        public string WhereCondition
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="values">Values (integers as text)</param>
        public SelectCondition(string columnName, IEnumerable<string> values)
        {
            var ids = values.Select(value => ValidationHelper.GetInteger(value, 0)).Where(id => id > 0).Distinct().ToList();

            WhereCondition = ids.Any() ? BaseInfo.Identifier(columnName) + " IN (" + String.Join(", ", ids) + ")" : "0 = 1";
        }


        /// <summary>
        /// Ends the use of the condition.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
