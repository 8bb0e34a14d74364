namespace CMS.DataCom
{
    public sealed class PartnerContactProvider : IContactProvider
    {
        private DataComClient mClient;
        private BuyerIdentity mBuyerIdentity;


        public BuyerIdentity BuyerIdentity
        {
            get
            {
                return mBuyerIdentity;
            }
        }


        public bool CanBuyContacts
        {
            get
            {
                return true;
            }
        }


        public PartnerContactProvider(DataComClient client, BuyerIdentity buyerIdentity)
        {
            mClient = client;
            mBuyerIdentity = buyerIdentity;
        }


        public ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize)
        {
            return mClient.SearchPartnerContacts(filter, pageIndex, pageSize);
        }


        public Contact GetContact(long contactIdentifier, bool purchaseFlag)
        {
            return mClient.GetPartnerContact(contactIdentifier, purchaseFlag, mBuyerIdentity);
        }
    }
}
