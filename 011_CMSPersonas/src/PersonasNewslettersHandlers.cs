/*
 * Lets a persona act as a newsletter subscriber whose recipients are the contacts assigned to that
 * persona. Init subscribes four handlers: one keeps the persona subscriber's name in step with the
 * persona's display name, and three hook newsletter events. Each newsletter handler acts only on
 * subscribers whose SubscriberType is "personas.persona" and leaves other subscribers to the
 * default processing. The queue-item and preview handlers cancel the event once they have done the
 * persona-specific work, and the address handler adds to the shared address set it is given.
 */
using System;
using System.Data;
using System.Linq;

using CMS.Base;
using CMS.DataEngine;
using CMS.Helpers;
using CMS.Localization;
using CMS.Newsletters;
using CMS.ContactManagement;
using CMS.SiteProvider;

namespace CMS.Personas
{
    /// <summary>
    /// Personas based sending of newsletters handlers
    /// </summary>
    internal static class PersonasNewslettersHandlers
    {
        /// <summary>
        /// Initialize the handlers
        /// </summary>
        public static void Init()
        {
            PersonaInfo.TYPEINFO.Events.Update.Before += RenamePersonaSubscriber;
            NewsletterEvents.GenerateQueueItems.Before += GeneratePersonaSubscriberQueueItems;
            NewsletterEvents.ObtainSubscriberAddresses.Execute += ObtainSubscriberAddressesForPersonaSubscriber;
            NewsletterEvents.GeneratePreview.Before += GeneratePreviewForPersonaSubscriber;
        }


        private static void RenamePersonaSubscriber(object sender, ObjectEventArgs e)
        {
            // Only a change of the display name matters here, because the subscriber's full name
            // is the only value passed on to the subscriber record.
            var changedColumns = e.Object.ChangedColumns();
            if (!changedColumns.Contains("PersonaDisplayName"))
            {
                // Display name for subscriber is not changed
                return;
            }

            var persona = (PersonaInfo)e.Object;

            var subscriberFullNameFormater = new SubscriberFullNameFormater();
            var subscriberFullName = subscriberFullNameFormater.GetPersonaSubscriberName(persona.PersonaDisplayName);

            // The persona subscriber is matched by the type string and the persona's ID, and it
            // receives the newly formatted full name.
            SubscriberInfoProvider.SynchronizeSubscriberInfomation("personas.persona", persona.PersonaID, subscriberFullName, null, null, null);
        }


        private static void GeneratePersonaSubscriberQueueItems(object sender, GenerateQueueItemsEventArgs e)
        {
            // not an individual subscriber?
            if (e.Subscriber == null)
            {
                // With no single subscriber set, a whole issue is being sent, so every persona
                // subscriber of the issue's newsletter is fetched by ID and expanded one by one;
                // this branch does not cancel the event, so the other subscribers are still
                // processed.
                var subscribers = SubscriberNewsletterInfoProvider.GetSubscriptions(string.Format("NewsletterID={0} AND SubscriberType='{1}'", e.Issue.IssueNewsletterID, "personas.persona"), null, -1, "SubscriberID");
                // generate queue items for this persona subscribers
                foreach (DataRow rowSubscriberId in subscribers.Tables[0].Rows)
                {
                    // A value that cannot be read as an integer becomes 0.
                    var subscriberId = ValidationHelper.GetInteger(rowSubscriberId[0], 0);
                    var subscriber = SubscriberInfoProvider.GetSubscriberInfo(subscriberId);
                    PersonaNewsletterGenerator.GenerateQueueItems(e.Issue, subscriber, e.GeneratedEmails, e.EmailAddressBlocker);
                }
            }
            else if (e.Subscriber.SubscriberType == "personas.persona")
            {
                // generate queue items for this persona subscriber
                PersonaNewsletterGenerator.GenerateQueueItems(e.Issue, e.Subscriber, e.GeneratedEmails, e.EmailAddressBlocker);
                
                // to prevent continuous execution of generation procedure
                e.Cancel();
            }
        }


        private static void ObtainSubscriberAddressesForPersonaSubscriber(object sender, ObtainSubscriberAddressesEventArgs args)
        {
            var subscriber = args.Subscriber;
            // Non-persona subscribers return without touching the address set.
            if (subscriber.SubscriberType != "personas.persona")
            {
                return;
            }

            var result = args.Addresses;
            var monitorBouncedEmails = args.MonitorBouncedEmails;
            var bouncedEmailsLimit = args.BouncedEmailsLimit;

            var persona = PersonaInfoProvider.GetPersonaInfoById(subscriber.SubscriberRelatedID);

            // Contacts without an email are dropped, and the NotBounced filter is given the
            // bounce-monitoring flag and the limit from the event.
            var contactsQuery = PersonasFactory.GetPersonaService()
                                               .GetContactsForPersona(persona)
                                               .WhereNotEmpty("ContactEmail")
                                               .NotBounced(monitorBouncedEmails, bouncedEmailsLimit);

            var addresses = contactsQuery.Column("ContactEmail")
                                         .Select(row => DataHelper.GetStringValue(row, "ContactEmail", ""));

            // UnionWith merges into the set shared with other address providers, so an address
            // that is already present is not added a second time.
            result.UnionWith(addresses);
        }


        private static void GeneratePreviewForPersonaSubscriber(object sender, GeneratePreviewEventArgs e)
        {
            if (e.Subscriber == null)
            {
                return;
            }

            if (e.Subscriber.SubscriberType != "personas.persona")
            {
                return;
            }

            var persona = PersonaInfoProvider.GetPersonaInfoById(e.Subscriber.SubscriberRelatedID);

            // The preview is rendered for the first contact of the persona that has an email and
            // has not been merged into another contact.
            var contact = PersonasFactory.GetPersonaService()
                                         .GetContactsForPersona(persona)
                                         .WhereNotEmpty("ContactEmail")
                                         .WhereNull("ContactMergedWithContactID")
                                         .FirstOrDefault();
            
            if (contact != null)
            {
                // The new subscriber built from the persona subscriber takes the contact's address
                // and names, so the email body is personalised as that contact would see it.
                var subscriber = new SubscriberInfo(e.Subscriber, false);
                subscriber.SubscriberID = 0;
                subscriber.SubscriberEmail = contact.ContactEmail;
                subscriber.SubscriberFirstName = contact.ContactFirstName;
                subscriber.SubscriberLastName = contact.ContactLastName;

                e.PreviewHtml = IssueInfoProvider.GetEmailBody(e.Issue, NewsletterInfoProvider.GetNewsletterInfo(e.Issue.IssueNewsletterID), null, subscriber, true, SiteContext.CurrentSiteName, null, null, null);
            }
            else
            {
                // Without a suitable contact, a localized message takes the place of the preview.
                e.PreviewHtml = LocalizationHelper.GetString("personas.ui.newsletters.nocontacts", true);
            }

            // Cancelled in both branches once PreviewHtml is set, in the same way the queue-item
            // handler cancels after handling a single persona subscriber.
            e.Cancel();
        }
    }
}
