namespace CMS.Base
{
    /// <summary>
    /// Base class of the helpers whose implementation can be replaced.
    /// </summary>
    public abstract class AbstractHelper
    {
        /// <summary>
        /// Sets this object as the implementation of its helper.
        /// </summary>
        public abstract void SetAsDefaultHelper();
    }
}
