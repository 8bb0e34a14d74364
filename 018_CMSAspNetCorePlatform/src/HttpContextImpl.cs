/*
 * Wraps an ASP.NET Core HttpContext as the CMS context. The items, request, response and session
 * wrappers are created on first access and reused afterwards. Repeated reads on one instance
 * therefore return the same wrapper objects, which keeps state such as recorded response cookies.
 */
using System.Security.Claims;
using System.Security.Principal;

using CMS.Base;
using CMS.Base.Internal;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class HttpContextImpl : IHttpContext
    {
        private readonly Http.HttpContext mContext;
        private IThreadContextItems mItems;
        private IRequest mRequest;
        private IResponse mResponse;
        private ISession mSession;

        public HttpContextImpl(Http.HttpContext context)
        {
            mContext = context;
        }


        public IThreadContextItems Items => mItems ??= new ThreadContextItemsGenericDictionaryWrapper(mContext.Items);




        public IRequest Request => mRequest ??= new RequestImpl(mContext.Request);


        public IResponse Response => mResponse ??= new ResponseImpl(mContext.Response);


        public ISession Session => mSession ??= new SessionImpl(mContext);


        public IPrincipal User
        {
            get => mContext.User;
            set
            {
                // The ASP.NET Core context stores only a ClaimsPrincipal, so any other IPrincipal,
                // including null, is rejected with ArgumentException.
                if (value is not ClaimsPrincipal claimsPrincipal)
                {
                    throw new System.ArgumentException($"User should be of {nameof(ClaimsPrincipal)} type for this assignment.");
                }

                mContext.User = claimsPrincipal;
            }
        }
    }
}
