namespace CMS.Helpers
{
    /// <summary>
    /// Cache dependency on cache keys.
    /// </summary>
    public class CMSCacheDependency
    {
    }
}
