namespace InstallationHelper
{
    /// <summary>
    /// How an existing folder, database or instance is handled by the installation.
    /// </summary>
    public enum DeleteExistingEnum
    {
        /// <summary>
        /// A unique new name is generated, the existing item is kept.
        /// </summary>
        GetUnique,

        /// <summary>
        /// The default of the item's section.
        /// </summary>
        Default,

        /// <summary>
        /// The existing item is deleted.
        /// </summary>
        Yes,

        /// <summary>
        /// The existing item is kept and used.
        /// </summary>
        No,

        /// <summary>
        /// Both the existing files and the existing database are deleted.
        /// </summary>
        Both,
    }
}
