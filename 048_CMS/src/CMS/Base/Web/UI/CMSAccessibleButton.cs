using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Button with an icon and a text for screen readers.
    /// </summary>
    public class CMSAccessibleButton : CMSButton
    {
        /// <summary>
        /// CSS class of the icon.
        /// </summary>
        public string IconCssClass { get; set; }
    }
}
