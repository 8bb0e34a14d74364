namespace CMS.PortalEngine
{
    /// <summary>
    /// Mode in which a page is shown.
    /// </summary>
    public enum ViewModeEnum
    {
        /// <summary>
        /// Live site.
        /// </summary>
        LiveSite = 0,

        /// <summary>
        /// Preview of the page in the administration.
        /// </summary>
        Preview = 1,

        /// <summary>
        /// Design of the page in the administration.
        /// </summary>
        Design = 2
    }
}
