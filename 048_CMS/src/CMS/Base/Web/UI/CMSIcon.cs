using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Icon: an empty i element with the icon's CSS class.
    /// </summary>
    public class CMSIcon : WebControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CMSIcon()
            : base(HtmlTextWriterTag.I)
        {
        }
    }
}
