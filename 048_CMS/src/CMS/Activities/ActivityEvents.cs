using System;

namespace CMS.Activities
{
    /// <summary>
    /// Events of the activities.
    /// </summary>
    public static class ActivityEvents
    {
        /// <summary>
        /// Raised when an activity is logged.
        /// </summary>
        [Obsolete("This event should no longer be used.")]
        public static ActivityLoggedHandler ActivityLogged = new ActivityLoggedHandler();
    }
}
