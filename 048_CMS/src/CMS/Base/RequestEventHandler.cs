namespace CMS.Base
{
    /// <summary>
    /// Request event handler.
    /// </summary>
    public class RequestEventHandler : SimpleHandler<RequestEventHandler, CMSEventArgs>
    {
    }
}
