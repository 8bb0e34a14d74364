using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Alert message of the given type.
    /// </summary>
    public class AlertLabel : Label
    {
        /// <summary>
        /// Type of the alert.
        /// </summary>
        public MessageTypeEnum AlertType { get; set; }


        /// <summary>
        /// Sets the CSS class of the type.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            CssClass = "alert alert-" + AlertType.ToString().ToLowerInvariant();
            base.AddAttributesToRender(writer);
        }
    }
}
