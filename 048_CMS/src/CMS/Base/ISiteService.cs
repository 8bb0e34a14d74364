namespace CMS.Base
{
    /// <summary>
    /// Site of the current request.
    /// </summary>
    public interface ISiteService
    {
        /// <summary>
        /// True while a request of the live site is served.
        /// </summary>
        bool IsLiveSite { get; }


        /// <summary>
        /// Site of the current request, null if there is none.
        /// </summary>
        ISiteInfo CurrentSite { get; }
    }
}
