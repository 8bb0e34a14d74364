namespace CMS.DataEngine
{
    /// <summary>
    /// Search index.
    /// </summary>
    public interface ISearchIndexInfo
    {
    }
}
