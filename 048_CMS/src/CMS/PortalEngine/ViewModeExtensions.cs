namespace CMS.PortalEngine
{
    /// <summary>
    /// Extension methods of <see cref="ViewModeEnum"/>.
    /// </summary>
    public static class ViewModeExtensions
    {
        /// <summary>
        /// True for the live site.
        /// </summary>
        /// <param name="viewMode">View mode</param>
        public static bool IsLiveSite(this ViewModeEnum viewMode)
        {
            return viewMode == ViewModeEnum.LiveSite;
        }


        /// <summary>
        /// True for the preview.
        /// </summary>
        /// <param name="viewMode">View mode</param>
        public static bool IsPreview(this ViewModeEnum viewMode)
        {
            return viewMode == ViewModeEnum.Preview;
        }
    }
}
