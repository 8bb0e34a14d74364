namespace ASP
{
    using System.Web.Mvc;

    using Kentico.Forms.Web.Mvc;

    /// <summary>
    /// Partial view of a selector's chosen items: one element per item, of the CSS class the selector passes in
    /// the view data; nothing when the selection is empty.
    /// </summary>
    public abstract class SelectorItemsPage : WebViewPage<object>
    {
        public override void Execute()
        {
            WriteLiteral("<div class=\"ktc-selector-items\">");
            var selection = Model as string;
            if (!string.IsNullOrEmpty(selection))
            {
                WriteLiteral("<div class=\"");
                Write(ViewData[HtmlHelperExtensions.DATA_ITEM_CLASS_KEY]);
                WriteLiteral("\">");
                Write(selection);
                WriteLiteral("</div>");
            }
            WriteLiteral("</div>");
        }
    }
}
