using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CMS.DataEngine
{
    /// <summary>
    /// Parameters of a query: parameter name (with its @ prefix) and value.
    /// </summary>
    public class QueryDataParameters : Dictionary<string, object>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public QueryDataParameters()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }


        /// <summary>
        /// Returns the text with the values written in place of the parameters.
        /// </summary>
        /// <param name="text">Text with parameters, e.g. a where condition</param>
        public string Expand(string text)
        {
            return (text == null) ? null : Regex.Replace(text, @"@\w+", match => ContainsKey(match.Value) ? WhereCondition.GetLiteral(this[match.Value]) : match.Value);
        }
    }
}
