namespace UpgradeHelper
{
    /// <summary>
    /// Different statuses of validation process
    /// </summary>
    public enum ValidationStatusEnum
    {
        /// <summary>
        /// Error, process should not continue
        /// </summary>
        Error = 0,


        /// <summary>
        /// Fatal error, the web application will be turned on and all the changes will be rolled back
        /// </summary>
        Fatal = 1,


        /// <summary>
        /// Retry validation
        /// </summary>
        Retry = 2
    }
}
