/*
 * Declares contact access: whether contacts can be bought, paged contact search, and retrieval of
 * one contact by identifier with a purchase flag.
 */
namespace CMS.DataCom
{
    public interface IContactProvider 
    {
        /// <summary>
        /// Gets whether can buy contacts.
        /// </summary>
        bool CanBuyContacts
        {
            get;
        }

        ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize);
        Contact GetContact(long contactIdentifier, bool purchaseFlag);
    }
}
