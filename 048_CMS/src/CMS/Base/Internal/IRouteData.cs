using System.Collections.Generic;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Route data of the request.
    /// </summary>
    public interface IRouteData
    {
        /// <summary>
        /// Data tokens of the route.
        /// </summary>
        IDictionary<string, object> DataTokens
        {
            get;
        }


        /// <summary>
        /// Route values.
        /// </summary>
        IDictionary<string, object> Values
        {
            get;
        }
    }
}
