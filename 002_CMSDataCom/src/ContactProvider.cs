using System;

namespace CMS.DataCom
{
    /// <summary>
    /// Provides access to contact data.
    /// </summary>
    public sealed class ContactProvider : IContactProvider
    {
        #region "Variables"

        private IDataComClient mClient;

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets a value indicating whether a contact purchase capability is available. 
        /// It can be either user credential or buyer identity.
        /// </summary>
        /// <returns>true if contact can be purchased; otherwise, false</returns>
        public bool CanBuyContacts
        {
            get
            {
                return false;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactProvider"/> class.
        /// </summary>
        /// <param name="client">Client</param>
        public ContactProvider(IDataComClient client)
        {
            mClient = client;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Searches for contacts matching the specified filter.
        /// </summary>
        public ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize)
        {
            return mClient.SearchContacts(filter, pageIndex, pageSize);
        }


        /// <summary>
        /// Gets a contact with the specified identifier.
        /// </summary>
        /// <param name="contactIdentifier">Contact identifier</param>
        /// <param name="purchaseFlag">Whether the contact should be purchased if not already owned</param>
        /// <exception cref="InvalidOperationException">Always</exception>
        public Contact GetContact(long contactIdentifier, bool purchaseFlag)
        {
            throw new InvalidOperationException("[ContactProvider.GetContact]: The Data.com user credential or buyer identity is required to purchase a contact.");
        }

        #endregion
    }
}
