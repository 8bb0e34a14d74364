namespace CMS.Base.Routing
{
    /// <summary>
    /// Result that redirects the client.
    /// </summary>
    public class CMSRedirectResult : CMSActionResult
    {
        /// <summary>
        /// Target URL.
        /// </summary>
        public string Url
        {
            get;
            set;
        }


        /// <summary>
        /// If true, the redirect is permanent (301).
        /// </summary>
        public bool Permanent
        {
            get;
            set;
        }


        /// <summary>
        /// If true and the redirect is not permanent, the client is sent to the URL with 303 See Other.
        /// </summary>
        public bool SeeOther
        {
            get;
            set;
        }
    }
}
