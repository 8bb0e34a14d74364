namespace CMS.Base.Routing
{
    /// <summary>
    /// Result that sends text content.
    /// </summary>
    public class CMSContentResult : CMSActionResult
    {
        /// <summary>
        /// Content.
        /// </summary>
        public string Content
        {
            get;
            set;
        }


        /// <summary>
        /// Content type.
        /// </summary>
        public string ContentType
        {
            get;
            set;
        }


        /// <summary>
        /// Status code; 200 when not set.
        /// </summary>
        public int? StatusCode
        {
            get;
            set;
        }
    }
}
