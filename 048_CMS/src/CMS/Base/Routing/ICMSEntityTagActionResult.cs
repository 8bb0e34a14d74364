namespace CMS.Base.Routing
{
    /// <summary>
    /// Result that carries the entity tag of its content.
    /// </summary>
    public interface ICMSEntityTagActionResult
    {
        /// <summary>
        /// Quoted entity tag, e.g. "\"v1\"".
        /// </summary>
        string EntityTag
        {
            get;
        }
    }
}
