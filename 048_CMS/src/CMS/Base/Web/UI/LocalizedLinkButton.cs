using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Link button whose text is the localized resource string.
    /// </summary>
    public class LocalizedLinkButton : LinkButton
    {
        /// <summary>
        /// Key of the resource string of the text.
        /// </summary>
        public string ResourceString { get; set; }


        /// <summary>
        /// Sets the text from the resource string.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!string.IsNullOrEmpty(ResourceString))
            {
                Text = HTMLHelper.HTMLEncode(ResHelper.GetString(ResourceString));
            }
        }
    }
}
