namespace CMS.DataEngine
{
    /// <summary>
    /// Base class of the providers whose implementation can be replaced.
    /// </summary>
    public abstract class AbstractProvider
    {
        /// <summary>
        /// Sets this object as the implementation of its provider.
        /// </summary>
        public abstract void SetAsDefaultProvider();
    }
}
