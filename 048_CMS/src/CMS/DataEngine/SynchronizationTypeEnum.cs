namespace CMS.DataEngine
{
    /// <summary>
    /// How the changes of the objects of a type are logged for staging.
    /// </summary>
    public enum SynchronizationTypeEnum
    {
        /// <summary>
        /// The changes are not logged.
        /// </summary>
        None
    }
}
