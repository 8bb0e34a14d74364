/*
 * Reads the route values and data tokens of the wrapped HttpContext on each access. Both return
 * null when no routing data is set on the context.
 */
using System;
using System.Collections.Generic;

using CMS.Base;
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace CMS.AspNetCore.Platform
{
    internal class RouteDataImpl : IRouteData
    {
        private readonly HttpContext mContext;

        public RouteDataImpl(HttpContext context)
        {
            mContext = context ?? throw new ArgumentNullException(nameof(context));
        }


        public IDictionary<string, object> DataTokens => mContext.GetRouteData()?.DataTokens;


        public IDictionary<string, object> Values => mContext.GetRouteData()?.Values;
    }
}
