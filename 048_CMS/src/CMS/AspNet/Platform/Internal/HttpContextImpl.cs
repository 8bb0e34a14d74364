using System;
using System.Security.Principal;
using System.Web;

using CMS.Base.Internal;

namespace CMS.AspNet.Platform.Internal
{
    /// <summary>
    /// CMS proxy of a System.Web request context: request items, request and user. Response and
    /// session proxies are not made for System.Web; reading them throws.
    /// </summary>
    internal class HttpContextImpl : IHttpContext, IThreadContextItems
    {
        private readonly HttpContextBase mContext;
        private IRequest mRequest;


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


        public IRequest Request => mRequest ?? (mRequest = new RequestImpl(mContext.Request));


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
