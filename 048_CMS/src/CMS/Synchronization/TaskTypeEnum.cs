namespace CMS.Synchronization
{
    /// <summary>
    /// Type of a staging task.
    /// </summary>
    public enum TaskTypeEnum
    {
        /// <summary>
        /// Unknown task type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Update of a document.
        /// </summary>
        UpdateDocument = 1,

        /// <summary>
        /// Deletion of a document.
        /// </summary>
        DeleteDocument = 2,

        /// <summary>
        /// Deletion of an object.
        /// </summary>
        DeleteObject = 3
    }
}
