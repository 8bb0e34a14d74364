namespace CMS.Base.Routing
{
    /// <summary>
    /// Result for content that does not exist (404).
    /// </summary>
    public class CMSNotFoundResult : CMSActionResult
    {
    }
}
