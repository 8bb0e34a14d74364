using CMS.Base;

namespace TORLEVEX
{
    /// <summary>
    /// Service action cms event arguments
    /// </summary>
    public class ActionEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Action invoked by user from context or toolstrip menu
        /// </summary>
        public Action Action
        {
            // Set from the clicked item's Tag before the event is raised.
            get;
            set;
        }
    }
}
