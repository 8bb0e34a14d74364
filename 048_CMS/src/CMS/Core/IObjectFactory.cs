namespace CMS.Core
{
    /// <summary>
    /// Factory that creates new objects.
    /// </summary>
    public interface IObjectFactory
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        object CreateNewObject();
    }
}
