namespace ASP
{
    /// <summary>
    /// Items chosen in the page selector.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_PageSelectorPartial.cshtml")]
    public class _Page_Views_Shared__PageSelectorPartial_cshtml : SelectorItemsPage
    {
    }
}
