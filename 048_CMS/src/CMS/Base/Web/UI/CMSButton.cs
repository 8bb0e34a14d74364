using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Button of the CMS controls, styled by its button style.
    /// </summary>
    public class CMSButton : Button
    {
        /// <summary>
        /// Style of the button.
        /// </summary>
        public ButtonStyle ButtonStyle { get; set; }


        /// <summary>
        /// Sets the CSS class of the style.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            CssClass = ((CssClass ?? "") + " btn btn-" + ButtonStyle.ToString().ToLowerInvariant()).Trim();
            base.AddAttributesToRender(writer);
        }
    }
}
