/*
 * Holds one contact as the remote API serializes it. Each DataMember gives the wire name, and each
 * Display attribute gives the label key for that attribute. Most values are nullable or strings,
 * so absent data stays null. The last-modified time arrives as raw text in a public field and is
 * parsed on each read of LastModificationDateTime, which is not itself serialized.
 */
namespace CMS.DataCom
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "com.jigsaw.api.searchget.model.Contact")]
    public class Contact
    {
        [DataMember(Name = "contactId")]
        [Display("{$datacom.contact.contactid$}")]
        public long ContactId { get; set; }

        /// <summary>
        /// Nullable: a contact may carry no company id.
        /// </summary>
        [DataMember(Name = "companyId")]
        [Display("{$datacom.contact.companyid$}")]
        public long? CompanyId { get; set; }

        [Display("{$datacom.contact.contactsalecount$}")]
        [DataMember(Name = "contactSales")]
        public long? ContactSaleCount { get; set; }

        [DataMember(Name = "title")]
        [Display("{$datacom.contact.title$}")]
        public string Title { get; set; }

        [Display("{$datacom.contact.companyname$}")]
        [DataMember(Name = "companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Raw text of the update time. Because it is a public field, MergeWith copies it in its
        /// field pass.
        /// </summary>
        [DataMember(Name = "updatedDate")]
        public string lastModificationDateTimeText;

        /// <summary>
        /// Has no setter and no DataMember, so serialization and the property pass of MergeWith
        /// both skip it; its value follows lastModificationDateTimeText.
        /// </summary>
        [Display("{$datacom.contact.lastmodificationdatetime$}")]
        public DateTime? LastModificationDateTime
        {
            get
            {
                // Null or empty text gives null instead of being handed to the parser.
                if (string.IsNullOrEmpty(lastModificationDateTimeText))
                    return null;

                // Parsed again on every read; the result is not stored.
                return DateTimeParser.Parse(lastModificationDateTimeText);
            }
        }

        /// <summary>
        /// Nullable so that a missing flag stays null and MergeWith can fill it; a false value
        /// counts as present.
        /// </summary>
        [DataMember(Name = "graveyarded")]
        [Display("{$datacom.contact.graveyarded$}")]
        public bool? Graveyarded { get; set; }

        [DataMember(Name = "firstname")]
        [Display("{$datacom.contact.firstname$}")]
        public string FirstName { get; set; }

        [DataMember(Name = "lastname")]
        [Display("{$datacom.contact.lastname$}")]
        public string LastName { get; set; }

        [Display("{$datacom.contact.city$}")]
        [DataMember(Name = "city")]
        public string City { get; set; }

        [Display("{$datacom.contact.state$}")]
        [DataMember(Name = "state")]
        public string State { get; set; }

        [Display("{$datacom.contact.country$}")]
        [DataMember(Name = "country")]
        public string Country { get; set; }

        [DataMember(Name = "zip")]
        [Display("{$datacom.contact.zip$}")]
        public string ZipCode { get; set; }

        [Display("{$datacom.contact.contacturl$}")]
        [DataMember(Name = "contactUrl")]
        public string ContactUrl { get; set; }

        [Display("{$datacom.contact.seocontacturl$}")]
        [DataMember(Name = "seoContactUrl")]
        public string SeoContactUrl { get; set; }

        [DataMember(Name = "areaCode")]
        [Display("{$datacom.contact.areacode$}")]
        public string AreaCode { get; set; }

        [DataMember(Name = "phone")]
        [Display("{$datacom.contact.phone$}")]
        public string Phone { get; set; }

        [DataMember(Name = "email")]
        [Display("{$datacom.contact.email$}")]
        public string Email { get; set; }

        [Display("{$datacom.contact.address$}")]
        [DataMember(Name = "address")]
        public string Address { get; set; }

        [Display("{$datacom.contact.owned$}")]
        [DataMember(Name = "owned")]
        public bool? Owned { get; set; }

        [DataMember(Name = "ownedType")]
        [Display("{$datacom.contact.ownedtype$}")]
        public string OwnedType { get; set; }
    }
}
