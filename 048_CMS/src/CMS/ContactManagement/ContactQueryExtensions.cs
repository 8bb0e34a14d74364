using CMS.DataEngine;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Conditions of the contact queries.
    /// </summary>
    public static class ContactQueryExtensions
    {
        /// <summary>
        /// Leaves out the contacts whose e-mails bounced the limit times or more, when the bounces are monitored and the limit is above 0.
        /// </summary>
        /// <param name="query">Contact query</param>
        /// <param name="monitorBouncedEmails">True if the bounces are monitored</param>
        /// <param name="bouncedEmailsLimit">Number of bounces that stops the sending</param>
        public static ObjectQuery<ContactInfo> NotBounced(this ObjectQuery<ContactInfo> query, bool monitorBouncedEmails, int bouncedEmailsLimit)
        {
            return (monitorBouncedEmails && (bouncedEmailsLimit > 0)) ? query.Where(new WhereCondition().WhereLessThan("COALESCE(ContactBounces, 0)", bouncedEmailsLimit)) : query;
        }
    }
}
