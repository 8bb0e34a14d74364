using CMS.Base;
using CMS.Core;

namespace CMS.SiteProvider
{
    /// <summary>
    /// Site of the current request.
    /// </summary>
    public static class SiteContext
    {
        /// <summary>
        /// Site of the current request, null if there is none.
        /// </summary>
        public static SiteInfo CurrentSite
        {
            get
            {
                return Service.Resolve<ISiteService>().CurrentSite as SiteInfo;
            }
        }


        /// <summary>
        /// Code name of the current site, null if there is none.
        /// </summary>
        public static string CurrentSiteName
        {
            get
            {
                return Service.Resolve<ISiteService>().CurrentSite?.SiteName;
            }
        }


        /// <summary>
        /// ID of the current site, 0 if there is none.
        /// </summary>
        public static int CurrentSiteID
        {
            get
            {
                return CurrentSite?.SiteID ?? 0;
            }
        }
    }
}
