using System;
using CMS.ContactManagement;
using CMS.ContactManagement.Internal;
using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;
using CMS.DataEngine;
using CMS.Membership;

namespace CMS.OnlineForms
{
    /// <summary>
    /// Handles updating of current contact with form field data.
    /// </summary>
    internal static class CurrentContactFromFormUpdater
    {
        /// <summary>
        /// Updates current contact (based on request) with data from form. If contact does not exist or form class is not mapped with contact, the operation has no effect.
        /// </summary>
        public static void Update(BizFormItem formData)
        {
            // Only live-site requests with an HTTP context whose contact may be processed update a
            // contact.
            if (!ShouldUpdateContact())
            {
                return;
            }

            // Passing false asks for the existing current contact only; without one there is
            // nothing to update.
            var currentContact = Service.Resolve<ICurrentContactProvider>().GetCurrentContact(MembershipContext.AuthenticatedUser, false);

            if (currentContact == null)
            {
                return;
            }

            var formClassInfo = DataClassInfoProvider.GetDataClassInfo(formData.BizFormInfo.FormClassID);

            // When the current contact has email value assigned there's no need to merge it.
            // Merging by email we are making sure that existing contact will be updated with form data, rather than overwriting current contact.
            if (string.IsNullOrEmpty(currentContact.ContactEmail) || formClassInfo.ClassContactOverwriteEnabled)
            {
                MergeContactIfEmailWasFilledInForm(formData, currentContact);
            }

            // Runs whether or not a merge happened; with overwrite disabled, existing contact
            // values are passed as not to be overwritten.
            ContactInfoProvider.UpdateContactFromExternalData(formData, formClassInfo.ClassContactOverwriteEnabled, currentContact);
        }


        private static bool ShouldUpdateContact()
        {
            var retriever = Service.Resolve<IHttpContextRetriever>();

            var siteService = Service.Resolve<ISiteService>();
            var processingChecker = Service.Resolve<IContactProcessingChecker>();

            bool isHttpContextAvailable = retriever.GetContext() != null;

            // All three conditions must hold; any one false skips the update.
            return siteService.IsLiveSite && isHttpContextAvailable && processingChecker.CanProcessContactInCurrentContext();
        }


        private static void MergeContactIfEmailWasFilledInForm(BizFormItem bizFormItem, ContactInfo currentContact)
        {
            string contactEmailFromForm = new ContactEmailFromFormRetriever().Get(bizFormItem);

            // An empty or missing email in the form leaves the contact unmerged.
            if (!String.IsNullOrEmpty(contactEmailFromForm))
            {
                MergeCurrentContactByEmail(currentContact, contactEmailFromForm);
            }
        }


        private static void MergeCurrentContactByEmail(ContactInfo targetContact, string email)
        {
            var contactMergeService = Service.Resolve<IContactMergeService>();

            // The form's email is written onto the current contact before merging, because the
            // merge looks up other contacts by the current contact's email.
            targetContact.ContactEmail = email;
            contactMergeService.MergeContactByEmail(targetContact);
        }
    }
}
