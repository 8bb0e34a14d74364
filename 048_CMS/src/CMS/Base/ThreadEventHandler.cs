namespace CMS.Base
{
    /// <summary>
    /// Thread event handler.
    /// </summary>
    public class ThreadEventHandler : SimpleHandler<ThreadEventHandler, ThreadEventArgs>
    {
    }
}
