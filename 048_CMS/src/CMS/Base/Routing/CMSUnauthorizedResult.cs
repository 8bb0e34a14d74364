namespace CMS.Base.Routing
{
    /// <summary>
    /// Result requiring authentication (401).
    /// </summary>
    public class CMSUnauthorizedResult : CMSActionResult
    {
    }
}
