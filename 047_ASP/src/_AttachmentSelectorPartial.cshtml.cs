namespace ASP
{
    /// <summary>
    /// Items chosen in the attachment selector.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_AttachmentSelectorPartial.cshtml")]
    public class _Page_Views_Shared__AttachmentSelectorPartial_cshtml : SelectorItemsPage
    {
    }
}
