namespace CMS.Base.Internal
{
    /// <summary>
    /// Maps the paths of the web application to physical paths.
    /// </summary>
    public interface IWebPathMapper
    {
        /// <summary>
        /// Returns the physical root folder of the static files.
        /// </summary>
        string GetStaticFilesRootPath();
    }
}
