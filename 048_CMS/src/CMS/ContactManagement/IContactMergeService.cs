namespace CMS.ContactManagement
{
    /// <summary>
    /// Merges the contacts of one person.
    /// </summary>
    public interface IContactMergeService
    {
        /// <summary>
        /// Merges the other contacts with the contact's email into the contact.
        /// </summary>
        /// <param name="contact">Contact that stays</param>
        void MergeContactByEmail(ContactInfo contact);
    }
}
