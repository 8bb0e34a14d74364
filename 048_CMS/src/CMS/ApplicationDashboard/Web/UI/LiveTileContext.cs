using CMS.SiteProvider;

namespace CMS.ApplicationDashboard.Web.UI
{
    /// <summary>
    /// Context a live tile is shown in: the site of the dashboard.
    /// </summary>
    public class LiveTileContext
    {
        /// <summary>
        /// Site of the dashboard.
        /// </summary>
        public SiteInfo SiteInfo { get; set; }
    }
}
