namespace ASP
{
    /// <summary>
    /// Items chosen in the media files selector.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_AttachmentMediaSelectorPartial.cshtml")]
    public class _Page_Views_Shared__AttachmentMediaSelectorPartial_cshtml : SelectorItemsPage
    {
    }
}
