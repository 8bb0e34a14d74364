using System;
using System.Collections.Generic;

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
    }
}
