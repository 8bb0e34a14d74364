using CMS.Base.Internal;
using CMS.Core;

namespace CMS.Helpers
{
    /// <summary>
    /// Values of the current request.
    /// </summary>
    public static class RequestContext
    {
        /// <summary>
        /// URL of the current request, null outside a request.
        /// </summary>
        public static System.Uri URL
        {
            get
            {
                var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;

                return context?.Request.Url;
            }
        }


        /// <summary>
        /// Path and query of the current request, null outside a request.
        /// </summary>
        public static string CurrentURL
        {
            get
            {
                return RawURL;
            }
        }


        /// <summary>
        /// Domain of the current request, null outside a request.
        /// </summary>
        public static string CurrentDomain
        {
            get
            {
                var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;

                return context?.Request.Url.Host;
            }
        }


        /// <summary>
        /// Raw URL of the current request, null if there is no request.
        /// </summary>
        public static string RawURL
        {
            get
            {
                var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;
                return context?.Request.RawUrl;
            }
        }


        /// <summary>
        /// IP address of the client of the current request, null if there is no request.
        /// </summary>
        public static string UserHostAddress
        {
            get
            {
                var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;
                return context?.Request.UserHostAddress;
            }
        }
    }
}
