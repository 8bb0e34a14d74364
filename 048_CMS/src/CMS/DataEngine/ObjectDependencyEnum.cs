namespace CMS.DataEngine
{
    /// <summary>
    /// Kind of an object dependency.
    /// </summary>
    public enum ObjectDependencyEnum
    {
        /// <summary>
        /// The object binds the object depended on to its parent.
        /// </summary>
        Binding
    }
}
