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
                WriteLiteral("<div");
                WriteAttribute("class", System.Tuple.Create(" class=\"", 0), System.Tuple.Create("\"", 0),
                    System.Tuple.Create(System.Tuple.Create("", 0), System.Tuple.Create<object, int>(ViewData[HtmlHelperExtensions.DATA_ITEM_CLASS_KEY], 0), false));
                WriteLiteral(">");
                Write(selection);
                WriteLiteral("</div>");
            }
            WriteLiteral("</div>");
        }
    }
}
