using System.Security.Principal;

namespace CMS.Base.Internal
{
    /// <summary>
    /// HTTP context of the current request, independent of the web framework.
    /// </summary>
    public interface IHttpContext
    {
        /// <summary>
        /// Items stored for the request.
        /// </summary>
        IThreadContextItems Items
        {
            get;
        }


        /// <summary>
        /// Request.
        /// </summary>
        IRequest Request
        {
            get;
        }


        /// <summary>
        /// Response.
        /// </summary>
        IResponse Response
        {
            get;
        }


        /// <summary>
        /// Session of the user.
        /// </summary>
        ISession Session
        {
            get;
        }


        /// <summary>
        /// User of the request.
        /// </summary>
        IPrincipal User
        {
            get;
            set;
        }
    }
}
