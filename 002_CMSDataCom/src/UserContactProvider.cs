using System.Linq;
using System.Net;

namespace CMS.DataCom
{
    public sealed class UserContactProvider : IContactProvider
    {
        private DataComClient mClient;
        private NetworkCredential mUserCredential;


        public NetworkCredential UserCredential
        {
            get
            {
                return mUserCredential;
            }
        }


        public bool CanBuyContacts
        {
            get
            {
                return true;
            }
        }


        public UserContactProvider(DataComClient client, NetworkCredential userCredential)
        {
            mClient = client;
            mUserCredential = userCredential;
        }


        public ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize)
        {
            ContactSearchResults searchResult = mClient.SearchContacts(filter, pageIndex, pageSize, mUserCredential);

            // Get results not including company name.
            if (searchResult.Contacts.Any(x => (x.Owned ?? false) && string.IsNullOrEmpty(x.CompanyName)))
            {
                ContactSearchResults dataComResult = mClient.SearchContacts(filter, pageIndex, pageSize);

                foreach (var contact in searchResult.Contacts.Where(x => (x.Owned ?? false) && string.IsNullOrEmpty(x.CompanyName)))
                {
                    Contact matchedContact = dataComResult.Contacts.FirstOrDefault(x => x.ContactId == contact.ContactId);
                    if (matchedContact != null && !string.IsNullOrEmpty(matchedContact.CompanyName))
                    {
                        contact.CompanyName = matchedContact.CompanyName;
                    }
                }
            }

            return searchResult;
        }


        public Contact GetContact(long contactIdentifier, bool purchaseFlag)
        {
            return mClient.GetContact(contactIdentifier, purchaseFlag, mUserCredential);
        }
    }
}
