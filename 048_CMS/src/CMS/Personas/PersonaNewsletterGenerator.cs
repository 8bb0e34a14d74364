using System.Collections.Generic;
using System.Linq;

using CMS.DataEngine;
using CMS.Helpers;
using CMS.Newsletters;

namespace CMS.Personas
{
    /// <summary>
    /// Generates the e-mail queue items of a newsletter issue for a persona subscriber: one for each contact of the persona.
    /// </summary>
    public static class PersonaNewsletterGenerator
    {
        /// <summary>
        /// Queues the issue's e-mail (table Newsletter_EmailQueue) to each e-mail address of the persona's contacts that is not blocked
        /// and got no item yet, and adds the address to the generated ones.
        /// </summary>
        /// <param name="issue">Issue</param>
        /// <param name="subscriber">Persona subscriber</param>
        /// <param name="generatedEmails">Addresses that got an item already</param>
        /// <param name="emailAddressBlocker">Tells the addresses that must get no e-mail (can be null)</param>
        public static void GenerateQueueItems(IssueInfo issue, SubscriberInfo subscriber, ISet<string> generatedEmails, IEmailAddressBlocker emailAddressBlocker)
        {
            var persona = PersonaInfoProvider.GetPersonaInfoById(subscriber.SubscriberRelatedID);
            if (persona == null)
            {
                return;
            }

            var emails = PersonasFactory.GetPersonaService().GetContactsForPersona(persona).WhereNotEmpty("ContactEmail")
                                        .Select(contact => DataHelper.GetStringValue(contact, "ContactEmail", ""));
            foreach (var email in emails.Where(email => ((emailAddressBlocker == null) || !emailAddressBlocker.IsBlocked(email)) && generatedEmails.Add(email)))
            {
                var parameters = new QueryDataParameters { { "@IssueID", issue.IssueID }, { "@SubscriberID", subscriber.SubscriberID }, { "@Email", email } };
                ConnectionHelper.ExecuteNonQuery("INSERT INTO Newsletter_EmailQueue (EmailNewsletterIssueID, EmailSubscriberID, EmailAddress) VALUES (@IssueID, @SubscriberID, @Email)", parameters);
            }
        }
    }
}
