namespace CMS.Base.Internal
{
    /// <summary>
    /// Provides the HTTP context of the current request.
    /// </summary>
    public interface IHttpContextRetriever
    {
        /// <summary>
        /// Returns the context of the current request, or null outside a request.
        /// </summary>
        IHttpContext GetContext();
    }
}
