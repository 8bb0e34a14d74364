namespace ASP
{
    /// <summary>
    /// Items chosen in the object selector.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_ObjectSelectorPartial.cshtml")]
    public class _Page_Views_Shared__ObjectSelectorPartial_cshtml : SelectorItemsPage
    {
    }
}
