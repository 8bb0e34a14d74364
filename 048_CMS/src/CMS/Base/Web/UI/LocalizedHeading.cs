using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Heading of the given level (h1 to h6), its text localized from the resource string when one is set.
    /// </summary>
    public class LocalizedHeading : LocalizedLabel
    {
        /// <summary>
        /// Level of the heading, 1 to 6.
        /// </summary>
        public int Level { get; set; } = 4;


        /// <summary>
        /// Heading tag of the level.
        /// </summary>
        protected override HtmlTextWriterTag TagKey => HtmlTextWriterTag.H1 + (Math.Min(Math.Max(Level, 1), 6) - 1);
    }
}
