namespace CMS.Base
{
    /// <summary>
    /// Handler of a system event with plain event arguments.
    /// </summary>
    public class AdvancedHandler : AdvancedHandler<AdvancedHandler, CMSEventArgs>
    {
        /// <summary>
        /// Starts the event: runs the Before handlers and returns the handler of the running event.
        /// </summary>
        public AdvancedHandler StartEvent()
        {
            return StartEvent(new CMSEventArgs(), true);
        }
    }
}
