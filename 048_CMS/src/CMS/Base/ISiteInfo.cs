namespace CMS.Base
{
    /// <summary>
    /// Site of the system.
    /// </summary>
    public interface ISiteInfo
    {
        /// <summary>
        /// Site ID.
        /// </summary>
        int SiteID { get; }


        /// <summary>
        /// Site code name.
        /// </summary>
        string SiteName { get; }
    }
}
