using System;
using System.Security.Principal;
using System.Web;

using CMS.Base.Internal;

namespace CMS.AspNet.Platform.Internal
{
    /// <summary>
    /// CMS proxy of a System.Web request context: request items and user. Request, response and
    /// session proxies are not made for System.Web; reading them throws.
    /// </summary>
    internal class HttpContextImpl : IHttpContext, IThreadContextItems
    {
        private readonly HttpContextBase mContext;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Wrapped context</param>
        public HttpContextImpl(HttpContextBase context)
        {
            mContext = context ?? throw new ArgumentNullException(nameof(context));
        }


        /// <summary>
        /// Items stored for the request; a missing item reads as null.
        /// </summary>
        public IThreadContextItems Items => this;


        object IThreadContextItems.this[object key]
        {
            get => mContext.Items[key];
            set => mContext.Items[key] = value;
        }


        public IRequest Request => throw new NotSupportedException("The System.Web proxy has no request proxy.");


        public IResponse Response => throw new NotSupportedException("The System.Web proxy has no response proxy.");


        public ISession Session => throw new NotSupportedException("The System.Web proxy has no session proxy.");


        /// <summary>
        /// User of the request.
        /// </summary>
        public IPrincipal User
        {
            get => mContext.User;
            set => mContext.User = value;
        }
    }
}
