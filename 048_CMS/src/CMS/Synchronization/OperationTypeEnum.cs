namespace CMS.Synchronization
{
    /// <summary>
    /// Kind of the logged operation.
    /// </summary>
    public enum OperationTypeEnum
    {
        /// <summary>
        /// Content staging to the target servers.
        /// </summary>
        Synchronization = 0,

        /// <summary>
        /// Integration with external systems through the integration connectors.
        /// </summary>
        Integration = 1
    }
}
