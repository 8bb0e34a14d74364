/*
 * Holds a contact search response: the total number of hits and the contacts returned. Unlike
 * ContactList, it has no point balance.
 */
namespace CMS.DataCom
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [DataContract(Name = "com.jigsaw.api.searchget.model.SearchContactResult")]
    public class ContactSearchResults
    {
        [DataMember(Name = "totalHits")]
        public long TotalHits
        {
            get;
            set;
        }

        [DataMember(Name = "contacts")]
        public List<Contact> Contacts
        {
            get;
            set;
        }
    }
}
