using System.Threading;

using CMS;
using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;

[assembly: RegisterWrapper(typeof(ISiteService), typeof(SiteService))]

namespace CMS.Base
{
    /// <summary>
    /// Site of the current request: the site is served live while there is a current request.
    /// </summary>
    internal class SiteService : ISiteService
    {
        /// <summary>
        /// Site of the request whose work runs in the current asynchronous flow.
        /// </summary>
        private static readonly AsyncLocal<ISiteInfo> mRequestSite = new AsyncLocal<ISiteInfo>();


        /// <summary>
        /// True while a request of the live site is served.
        /// </summary>
        public bool IsLiveSite
        {
            get
            {
                return Service<IHttpContextRetriever>.IsAvailable && (Service.Resolve<IHttpContextRetriever>().GetContext() != null);
            }
        }


        /// <summary>
        /// Site whose domain name is the host of the current request, null if there is no request or no such site.
        /// The continuation of an awaited call, which runs without the request, keeps the site of its request.
        /// </summary>
        public ISiteInfo CurrentSite
        {
            get
            {
                if (!IsLiveSite)
                {
                    return mRequestSite.Value;
                }

                var url = Service.Resolve<IHttpContextRetriever>().GetContext().Request.Url;

                return mRequestSite.Value = (url == null) ? null : SiteProvider.SiteInfoProvider.GetSiteInfoByDomain(url.Host);
            }
        }
    }
}
