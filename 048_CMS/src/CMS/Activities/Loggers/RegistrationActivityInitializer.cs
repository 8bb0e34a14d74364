using CMS.Base;
using CMS.Membership;

namespace CMS.Activities.Loggers
{
    /// <summary>
    /// Fills the activity of a user's registration as the login's activity is filled.
    /// </summary>
    public class RegistrationActivityInitializer : UserLoginActivityInitializer
    {
        /// <summary>
        /// Activity type of a registration.
        /// </summary>
        public override string ActivityType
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
            : base(user, currentDocument, contactId)
        {
        }
    }
}
