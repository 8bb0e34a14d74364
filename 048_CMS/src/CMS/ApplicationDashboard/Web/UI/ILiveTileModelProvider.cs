namespace CMS.ApplicationDashboard.Web.UI
{
    /// <summary>
    /// Provides the content of a live tile of the dashboard.
    /// </summary>
    public interface ILiveTileModelProvider
    {
        /// <summary>
        /// Returns the content of the tile in the context.
        /// </summary>
        /// <param name="context">Live tile context</param>
        LiveTileModel GetModel(LiveTileContext context);
    }
}
