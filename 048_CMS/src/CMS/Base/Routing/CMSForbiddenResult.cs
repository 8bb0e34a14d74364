namespace CMS.Base.Routing
{
    /// <summary>
    /// Result denying access to the content (403).
    /// </summary>
    public class CMSForbiddenResult : CMSActionResult
    {
    }
}
