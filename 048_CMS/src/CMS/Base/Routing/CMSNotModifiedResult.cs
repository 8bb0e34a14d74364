namespace CMS.Base.Routing
{
    /// <summary>
    /// Result telling the client that its cached content is current (304).
    /// </summary>
    public class CMSNotModifiedResult : CMSActionResult, ICMSEntityTagActionResult
    {
        /// <summary>
        /// Content type of the cached content.
        /// </summary>
        public string ContentType
        {
            get;
            set;
        }


        /// <summary>
        /// Quoted entity tag of the cached content.
        /// </summary>
        public string EntityTag
        {
            get;
            set;
        }
    }
}
