namespace TORLEVEX
{
    /// <summary>
    /// Action over a service, chosen from the toolbar or the grid's context menu (the items' Tag names it).
    /// </summary>
    public enum Action
    {
        /// <summary>
        /// No action.
        /// </summary>
        None,

        /// <summary>
        /// Select the web project folder.
        /// </summary>
        Select,

        /// <summary>
        /// Install the service.
        /// </summary>
        Install,

        /// <summary>
        /// Uninstall the service.
        /// </summary>
        Uninstall,

        /// <summary>
        /// Start the service.
        /// </summary>
        Start,

        /// <summary>
        /// Stop the service.
        /// </summary>
        Stop,

        /// <summary>
        /// Stop and start the service.
        /// </summary>
        Restart
    }
}
