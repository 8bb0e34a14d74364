namespace CMS.Activities
{
    /// <summary>
    /// Logs the activities of the contacts.
    /// </summary>
    public interface IActivityLogService
    {
        /// <summary>
        /// Creates the activity with the initializer and stores it.
        /// </summary>
        /// <param name="activityInitializer">Initializer that fills the activity</param>
        /// <param name="checkViewModel">If true, the activity is logged only while a request of the live site is served</param>
        void Log(IActivityInitializer activityInitializer, bool checkViewModel);
    }
}
