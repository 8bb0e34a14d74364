namespace ASP
{
    /// <summary>
    /// Items chosen in the URL selector.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_UrlSelectorPartial.cshtml")]
    public class _Page_Views_Shared__UrlSelectorPartial_cshtml : SelectorItemsPage
    {
    }
}
