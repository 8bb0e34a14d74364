namespace ASP
{
    /// <summary>
    /// Items chosen in the path selector.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_PathSelectorPartial.cshtml")]
    public class _Page_Views_Shared__PathSelectorPartial_cshtml : SelectorItemsPage
    {
    }
}
