namespace CMS.Core.Internal
{
    /// <summary>
    /// Restarts the application.
    /// </summary>
    public interface IApplicationRestartService
    {
        /// <summary>
        /// Requests the restart; returns true if the application began to stop.
        /// </summary>
        bool TriggerRestart();
    }
}
