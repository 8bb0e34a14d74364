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
        /// </summary>
        public ISiteInfo CurrentSite
        {
            get
            {
                var url = IsLiveSite ? Service.Resolve<IHttpContextRetriever>().GetContext().Request.Url : null;

                return (url == null) ? null : SiteProvider.SiteInfoProvider.GetSiteInfoByDomain(url.Host);
            }
        }
    }
}
