using CMS.Base;
using CMS.Membership;

namespace CMS.Activities.Loggers
{
    /// <summary>
    /// Fills the activity of a user's login.
    /// </summary>
    public class UserLoginActivityInitializer : IActivityInitializer
    {
        private readonly UserInfo mUser;
        private readonly int mContactId;


        /// <summary>
        /// Activity type of a login.
        /// </summary>
        public virtual string ActivityType
        {
            get
            {
                return "userlogin";
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="user">User who logged in</param>
        /// <param name="currentDocument">Page where the user logged in (can be null)</param>
        /// <param name="contactId">Contact of the user</param>
        public UserLoginActivityInitializer(UserInfo user, ITreeNode currentDocument, int contactId)
        {
            mUser = user;
            mContactId = contactId;
        }


        /// <summary>
        /// Sets the contact, the title (user name) and the user ID of the activity.
        /// </summary>
        /// <param name="activity">Activity</param>
        public void Initialize(ActivityInfo activity)
        {
            activity.ActivityContactID = mContactId;
            activity.ActivityTitle = mUser.UserName;
            activity.ActivityItemID = mUser.UserID;
        }
    }
}
