namespace CMS.Base.Routing
{
    /// <summary>
    /// Decides the result of the current request.
    /// </summary>
    public interface IActionResultService
    {
        /// <summary>
        /// Returns the result of the current request.
        /// </summary>
        CMSActionResult GetActionResult();
    }
}
