namespace CMS.DataEngine
{
    /// <summary>
    /// Base class of the info objects.
    /// </summary>
    public abstract class BaseInfo
    {
    }
}
