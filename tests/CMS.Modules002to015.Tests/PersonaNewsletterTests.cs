using System;
using System.Collections.Generic;
using System.Linq;

using CMS.ContactManagement;
using CMS.DataEngine;
using CMS.Newsletters;
using CMS.Personas;

using NUnit.Framework;

namespace CMS.Modules002to015.Tests
{
    [TestFixture]
    public class PersonaNewsletterTests
    {
        private PersonaInfo mPersona;
        private SubscriberInfo mSubscriber;
        private IssueInfo mIssue;


        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("Personas_Persona", "OM_Contact", "Newsletter_Subscriber", "Newsletter_NewsletterIssue", "Newsletter_EmailQueue");
            mPersona = new PersonaInfo { PersonaName = "Buyer", PersonaDisplayName = "Buyer", PersonaSiteID = 1 };
            mPersona.Insert();
            foreach (var email in new[] { "a@example.test", "b@example.test", "" })
            {
                ContactInfoProvider.SetContactInfo(new ContactInfo { ContactGUID = Guid.NewGuid(), ContactEmail = email, ContactFirstName = "F" + email, ["ContactPersonaID"] = mPersona.PersonaID });
            }
            mSubscriber = new SubscriberInfo { SubscriberType = "personas.persona", SubscriberRelatedID = mPersona.PersonaID, SubscriberFullName = "Persona 'Buyer'" };
            mSubscriber.Insert();
            mIssue = new IssueInfo { IssueNewsletterID = 1, IssueSubject = "News", IssueText = "Hello {%FirstName%}" };
            mIssue.Insert();
        }


        [Test]
        public void IssueForAPersonaSubscriber_IsQueuedToItsContacts()
        {
            var generated = new HashSet<string> { "b@example.test" };
            var args = new GenerateQueueItemsEventArgs { Subscriber = mSubscriber, Issue = mIssue, GeneratedEmails = generated };

            using (var handler = NewsletterEvents.GenerateQueueItems.StartEvent(args, true))
            {
                Assert.IsFalse(handler.CanContinue(), "the persona handler generates the items itself");
            }

            var queued = ConnectionHelper.ExecuteQuery("SELECT EmailAddress FROM Newsletter_EmailQueue", null).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToList();
            CollectionAssert.AreEqual(new[] { "a@example.test" }, queued);
        }


        [Test]
        public void PersonaSubscriber_GetsTheAddressesAndPreviewOfItsContacts()
        {
            var addresses = new ObtainSubscriberAddressesEventArgs { Subscriber = mSubscriber, Addresses = new HashSet<string>() };
            NewsletterEvents.ObtainSubscriberAddresses.StartEvent(addresses);
            CollectionAssert.AreEquivalent(new[] { "a@example.test", "b@example.test" }, addresses.Addresses);

            var preview = new GeneratePreviewEventArgs { Subscriber = mSubscriber, Issue = mIssue };
            NewsletterEvents.GeneratePreview.StartEvent(preview, true);
            StringAssert.IsMatch("^Hello F[ab]@example.test$", preview.PreviewHtml + "");
        }


        [Test]
        public void RenamedPersona_RenamesItsSubscriber()
        {
            mPersona.PersonaDisplayName = "Big buyer";
            PersonaInfoProvider.ProviderObject.SetInfo(mPersona);

            Assert.AreEqual("Persona 'Big buyer'", SubscriberInfoProvider.GetSubscriberInfo(mSubscriber.SubscriberID).SubscriberFullName);
        }
    }
}
