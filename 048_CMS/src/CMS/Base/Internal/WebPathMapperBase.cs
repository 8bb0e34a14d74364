namespace CMS.Base.Internal
{
    /// <summary>
    /// Base of the path mappers; the web framework gives the physical folders.
    /// </summary>
    public abstract class WebPathMapperBase : IWebPathMapper
    {
        /// <summary>
        /// Returns the physical root folder of the static files.
        /// </summary>
        public abstract string GetStaticFilesRootPath();


        /// <summary>
        /// Returns the physical root folder of the application.
        /// </summary>
        protected abstract string GetRootPath();
    }
}
