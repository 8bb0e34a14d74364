using System.Collections.Generic;
using System.Web.Routing;

using CMS.Base.Internal;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Route data of a System.Web request; null values when the request was not routed.
    /// </summary>
    internal class RequestContextImpl : IRequestContext, IRouteData
    {
        private readonly RequestContext mContext;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Request context (can be null)</param>
        public RequestContextImpl(RequestContext context)
        {
            mContext = context;
        }


        public IRouteData RouteData => this;


        public IDictionary<string, object> DataTokens => mContext?.RouteData?.DataTokens;


        public IDictionary<string, object> Values => mContext?.RouteData?.Values;
    }
}
