using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

using Kentico.Forms.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Converts options for the MVC selection helpers.
    /// </summary>
    public static class HtmlOptionExtensions
    {
        /// <summary>
        /// Returns one select list item for each option.
        /// </summary>
        public static IEnumerable<SelectListItem> ToSelectListItems(this IEnumerable<HtmlOption> options)
        {
            return options.Select(option => new SelectListItem { Value = option.Value, Text = option.Text }).ToList();
        }
    }
}
