namespace CMS.Activities.Internal
{
    /// <summary>
    /// Activity waiting in the activity queue.
    /// </summary>
    public class ActivityDto
    {
        /// <summary>
        /// The activity.
        /// </summary>
        public ActivityInfo ActivityInfo
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="activityInfo">Activity</param>
        public ActivityDto(ActivityInfo activityInfo)
        {
            ActivityInfo = activityInfo;
        }
    }
}
