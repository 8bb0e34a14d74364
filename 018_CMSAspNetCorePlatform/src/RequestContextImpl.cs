/*
 * Gives access to the route data of one HttpContext. A null context is rejected up front, and the
 * route data wrapper is created on first use and then reused.
 */
using System;

using CMS.Base;
using CMS.Base.Internal;

using Microsoft.AspNetCore.Routing;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class RequestContextImpl : IRequestContext
    {
        private readonly Http.HttpContext mContext;
        private IRouteData mRouteData;


        public RequestContextImpl(Http.HttpContext context)
        {
            mContext = context ?? throw new ArgumentNullException(nameof(context));
        }


        public IRouteData RouteData => mRouteData ??= new RouteDataImpl(mContext);
    }
}
