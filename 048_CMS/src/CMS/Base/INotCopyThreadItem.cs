namespace CMS.Base
{
    /// <summary>
    /// Marks a request item that a new <see cref="CMSThread"/> does not take over from its starting thread.
    /// </summary>
    public interface INotCopyThreadItem
    {
    }
}
