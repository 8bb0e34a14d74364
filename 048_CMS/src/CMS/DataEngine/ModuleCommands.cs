using CMS.ContactManagement;
using CMS.Core;
using CMS.Membership;

namespace CMS.DataEngine
{
    /// <summary>
    /// Commands that one module offers to the others.
    /// </summary>
    public static class ModuleCommands
    {
        /// <summary>
        /// Returns the ID of the contact of the user who logs in: the current contact, else the contact with the user's e-mail; 0 if there is none.
        /// </summary>
        /// <param name="user">User</param>
        public static int OnlineMarketingGetUserLoginContactID(UserInfo user)
        {
            var contact = Service.Resolve<ICurrentContactProvider>().GetCurrentContact(user, true);

            return (contact != null) ? contact.ContactID : 0;
        }
    }
}
