namespace CMS.Base.Internal
{
    /// <summary>
    /// Checks the static files of the site.
    /// </summary>
    public interface ISiteStaticFileService
    {
        /// <summary>
        /// True if the static file exists.
        /// </summary>
        /// <param name="relativePath">Path relative to the static files root</param>
        bool FileExists(string relativePath);
    }
}
