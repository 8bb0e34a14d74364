namespace CMS.ApplicationDashboard.Web.UI
{
    /// <summary>
    /// Content of a live tile: a number and its description.
    /// </summary>
    public class LiveTileModel
    {
        /// <summary>
        /// Number shown on the tile.
        /// </summary>
        public int Value { get; set; }


        /// <summary>
        /// Description of the number.
        /// </summary>
        public string Description { get; set; }
    }
}
