namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Entry point of the extension methods for an MVC object, so that they do not mix with the
    /// object's own members.
    /// </summary>
    /// <typeparam name="T">Type of the extended object.</typeparam>
    public class ExtensionPoint<T> where T : class
    {
        /// <summary>
        /// Gets the extended object.
        /// </summary>
        public T Target
        {
            get;
        }


        /// <summary>
        /// Creates the extension point of the given object.
        /// </summary>
        /// <param name="target">The extended object.</param>
        public ExtensionPoint(T target)
        {
            Target = target;
        }
    }
}
