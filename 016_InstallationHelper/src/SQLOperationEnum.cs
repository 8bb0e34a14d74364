namespace InstallationHelper
{
    /// <summary>
    /// What the installer does with the database.
    /// </summary>
    public enum SQLOperationEnum
    {
        /// <summary>
        /// No database work.
        /// </summary>
        None,

        /// <summary>
        /// Create a new database.
        /// </summary>
        New,

        /// <summary>
        /// Use the existing database.
        /// </summary>
        Existing
    }
}
