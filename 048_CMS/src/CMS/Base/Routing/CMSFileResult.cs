using System.Net.Mime;

namespace CMS.Base.Routing
{
    /// <summary>
    /// Result that sends a file.
    /// </summary>
    public abstract class CMSFileResult : CMSActionResult, ICMSEntityTagActionResult
    {
        /// <summary>
        /// Content-Disposition header of the response.
        /// </summary>
        public ContentDisposition ContentDisposition
        {
            get;
            set;
        }


        /// <summary>
        /// If true, range requests are served.
        /// </summary>
        public bool EnableRangeProcessing
        {
            get;
            set;
        }


        /// <summary>
        /// Quoted entity tag of the file, e.g. "\"v1\"".
        /// </summary>
        public string EntityTag
        {
            get;
            set;
        }


        /// <summary>
        /// Content type of the file.
        /// </summary>
        public string ContentType
        {
            get;
            set;
        }
    }
}
