using System;

using CMS;
using CMS.Base.Internal;
using CMS.ContactManagement;
using CMS.Core;
using CMS.Membership;

[assembly: RegisterWrapper(typeof(ICurrentContactProvider), typeof(CurrentContactProvider))]

namespace CMS.ContactManagement
{
    /// <summary>
    /// Provides the contact of the current request: the contact whose GUID the request's cookie holds.
    /// </summary>
    internal class CurrentContactProvider : ICurrentContactProvider
    {
        /// <summary>
        /// Name of the cookie with the GUID of the current contact.
        /// </summary>
        public const string CURRENT_CONTACT_COOKIE = "CurrentContact";


        /// <summary>
        /// Returns the current contact, null if there is none.
        /// </summary>
        /// <param name="currentUser">User authenticated in the request (can be null)</param>
        /// <param name="forceUserMatching">If true and the request names no contact, the contact with the user's email is returned</param>
        public ContactInfo GetCurrentContact(UserInfo currentUser, bool forceUserMatching)
        {
            var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;
            var cookie = context?.Request.Cookies[CURRENT_CONTACT_COOKIE];

            Guid contactGuid;
            var contact = ((cookie != null) && Guid.TryParse(cookie.Value, out contactGuid)) ? ContactInfoProvider.GetContactInfo(contactGuid) : null;

            if ((contact == null) && forceUserMatching && !String.IsNullOrEmpty(currentUser?.Email))
            {
                contact = ContactInfoProvider.GetContacts().WhereEquals("ContactEmail", currentUser.Email).TopN(1).FirstObject;
            }

            return contact;
        }
    }
}
