namespace CMS.Base
{
    /// <summary>
    /// Page (tree node) of the content tree.
    /// </summary>
    public interface ITreeNode
    {
    }
}
