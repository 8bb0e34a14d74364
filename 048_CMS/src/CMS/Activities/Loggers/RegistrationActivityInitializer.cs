using CMS.Base;
using CMS.Membership;

namespace CMS.Activities.Loggers
{
    /// <summary>
    /// Fills the activity of a user.s registration.
    /// </summary>
    public class RegistrationActivityInitializer : IActivityInitializer
    {
        private readonly UserInfo mUser;
        private readonly int mContactId;


        /// <summary>
        /// Activity type of a registration.
        /// </summary>
        public string ActivityType
        {
            get
            {
                return "userregistration";
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="user">Registered user</param>
        /// <param name="currentDocument">Page where the user registered (can be null)</param>
        /// <param name="contactId">Contact of the user</param>
        public RegistrationActivityInitializer(UserInfo user, ITreeNode currentDocument, int contactId)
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
