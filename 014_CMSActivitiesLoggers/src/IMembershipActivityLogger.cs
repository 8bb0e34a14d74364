using CMS.Base;

namespace CMS.Activities.Loggers
{
    /// <summary>
    /// Offers methods for logging membership activities.
    /// </summary>
    public interface IMembershipActivityLogger
    {
        /// <summary>
        /// Logs Login activity.
        /// </summary>
        /// <param name="userName">Username of the user</param>
        void LogLogin(string userName);


        /// <summary>
        /// Logs Login activity.
        /// </summary>
        /// <param name="userName">Username of the user</param>
        /// <param name="currentDocument">Current document</param>
        void LogLogin(string userName, ITreeNode currentDocument);


        /// <summary>
        /// Logs Registration activity.
        /// </summary>
        /// <param name="userName">Username of the user</param>
        void LogRegistration(string userName);


        /// <summary>
        /// Logs Registration activity.
        /// </summary>
        /// <param name="userName">Username of the user</param>
        /// <param name="currentDocument">Current document</param>
        void LogRegistration(string userName, ITreeNode currentDocument);


        /// <summary>
        /// Logs Registration activity.
        /// </summary>
        /// <param name="userName">Username of the user</param>
        /// <param name="currentDocument">Current document</param>
        /// <param name="checkViewModel">Whether to validate that this activity is used in some view model.</param>
        void LogRegistration(string userName, ITreeNode currentDocument, bool checkViewModel);
    }
}
