using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using CMS.Base;
using CMS.OnlineMarketing;

namespace CMS.Personas
{
    /// <summary>
    /// Implementation of builder for contact persona evaluators with delayed evaluation.
    /// </summary>
    [Obsolete("Use ContactPersonaEvaluator instead")]
    public sealed class DelayedContactPersonaEvaluator : IContactPersonaEvaluator
    {
        private readonly IContactPersonaEvaluator evaluator = new ContactPersonaEvaluator();


        /// <summary>
        /// Recalculates persona for all contacts of contacts for selected site.
        /// </summary>
        /// <param name="siteId">Identifier of site where contact persona will be recalculated</param>
        public void ReevaluateAllContacts(int siteId)
        {
            evaluator.ReevaluateAllContacts(siteId);
        }


        /// <summary>
        /// Recalculates persona for all contacts of contacts for selected site.
        /// </summary>
        /// <param name="siteId">Identifier of site where contact persona will be recalculated</param>
        public Task ReevaluateAllContactsAsync(int siteId)
        {
            return evaluator.ReevaluateAllContactsAsync(siteId);
        }


        /// <summary>
        /// Recalculates persona for selected contacts.
        /// </summary>
        /// <param name="contactsIds">Identifiers of contacts, whose persona will be recalculated</param>
        public void ReevaluateContacts(IEnumerable<int> contactsIds)
        {
            throw new NotImplementedException("Use ContactPersonaEvaluator instead");
        }


        /// <summary>
        /// Recalculates persona for selected contacts.
        /// </summary>
        /// <param name="contactsIds">Identifiers of contacts, whose persona will be recalculated</param>
        public Task ReevaluateContactsAsync(IEnumerable<int> contactsIds)
        {
            throw new NotImplementedException("Use ContactPersonaEvaluator instead");
        }


        /// <summary>
        /// Recalculates contact's persona.
        /// </summary>
        /// <param name="contact">Contact whose persona is reevaluated</param>
        public void ReevaluateContact(ContactInfo contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            CMSWorkerQueue.QueueWorker(() => evaluator.ReevaluateContact(contact), "ReevaluateContactPersona|" + contact.ContactID);
        }


        /// <summary>
        /// Recalculates contact's persona.
        /// </summary>
        /// <param name="contact">Contact whose persona is reevaluated</param>
        public Task ReevaluateContactAsync(ContactInfo contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            return evaluator.ReevaluateContactAsync(contact);
        }
    }
}
