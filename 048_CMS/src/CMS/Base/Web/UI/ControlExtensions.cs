using System.IO;
using System.Web.UI;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Methods of the controls.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Returns the HTML the control renders.
        /// </summary>
        /// <param name="control">Control</param>
        public static string GetRenderedHTML(this Control control)
        {
            var writer = new StringWriter();
            control.RenderControl(new HtmlTextWriter(writer));

            return writer.ToString();
        }
    }
}
