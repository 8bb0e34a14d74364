namespace CMS.Activities
{
    /// <summary>
    /// Fills the data of one kind of activity.
    /// </summary>
    public interface IActivityInitializer
    {
        /// <summary>
        /// Activity type.
        /// </summary>
        string ActivityType
        {
            get;
        }


        /// <summary>
        /// Fills the activity.
        /// </summary>
        /// <param name="activity">Activity</param>
        void Initialize(ActivityInfo activity);
    }
}
