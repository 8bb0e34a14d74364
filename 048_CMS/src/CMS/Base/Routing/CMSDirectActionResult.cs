using System;

namespace CMS.Base.Routing
{
    /// <summary>
    /// Result whose action writes the response itself.
    /// </summary>
    public class CMSDirectActionResult : CMSActionResult
    {
        /// <summary>
        /// Action that writes the response.
        /// </summary>
        public Action Action
        {
            get;
            set;
        }
    }
}
