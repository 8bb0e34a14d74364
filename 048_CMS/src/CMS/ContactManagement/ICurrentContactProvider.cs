using CMS.Membership;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Provides the contact of the current request.
    /// </summary>
    public interface ICurrentContactProvider
    {
        /// <summary>
        /// Returns the current contact, null if there is none.
        /// </summary>
        /// <param name="currentUser">User authenticated in the request (can be null)</param>
        /// <param name="forceUserMatching">If true and the request names no contact, the contact with the user's email is returned</param>
        ContactInfo GetCurrentContact(UserInfo currentUser, bool forceUserMatching);
    }
}
