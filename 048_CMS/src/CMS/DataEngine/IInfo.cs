namespace CMS.DataEngine
{
    /// <summary>
    /// Info object.
    /// </summary>
    public interface IInfo
    {
    }
}
