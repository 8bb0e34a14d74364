/*
 * MVC authorization filter base that hands the allow/deny decision to a subclass through an
 * IHttpContext and turns a denial into a 403 response.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Mvc;

using CMS;
using CMS.AspNet.Platform.Internal;
using CMS.Base.Internal;

using IHttpContext = CMS.Base.Internal.IHttpContext;

namespace Kentico.Web.Mvc.Internal
{
    /// <summary>
    /// A base class for implementing MVC authorization proxy attributes.
    /// </summary>
    internal abstract class AuthorizeProxyAttribute : AuthorizeAttribute
    {
        /// <summary>
        /// GetProxy converts the request context so subclasses decide using IHttpContext rather
        /// than HttpContextBase.
        /// </summary>
        protected override bool AuthorizeCore(HttpContextBase httpContext) => IsAuthorized(httpContext.GetProxy());

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            if (filterContext == null)
            {
                throw new ArgumentNullException(nameof(filterContext));
            }

            // Uses 403 Forbidden instead of the base class's 401, with GetUnathorizedMessage as
            // the status description.
            filterContext.Result = new HttpStatusCodeResult(HttpStatusCode.Forbidden, GetUnathorizedMessage());
        }

        /// <summary>
        /// Empty by default, so the 403 has no description unless a subclass overrides this.
        /// </summary>
        protected virtual string GetUnathorizedMessage() => String.Empty;

        protected abstract bool IsAuthorized(IHttpContext httpContext);
    }
}
