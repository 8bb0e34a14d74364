namespace CMS.Base.Internal
{
    /// <summary>
    /// Routing context of the request.
    /// </summary>
    public interface IRequestContext
    {
        /// <summary>
        /// Route data.
        /// </summary>
        IRouteData RouteData
        {
            get;
        }
    }
}
