/*
 * Holds a list of contacts as returned by the remote API, together with the total hit count and an
 * optional point balance.
 */
namespace CMS.DataCom
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "com.jigsaw.api.searchget.model.ContactList")]
    public class ContactList
    {
        [DataMember(Name = "totalHits")]
        public long TotalHits { get; set; }

        /// <summary>
        /// Nullable because the balance may be absent.
        /// </summary>
        [DataMember(Name = "pointBalance")]
        public long? PointBalance { get; set; }

        [DataMember(Name = "contacts")]
        public List<Contact> Contacts { get; set; }   
    }
}
