/*
 * Holds the point balance sent back for a partner, read from the pointBalance member.
 */
namespace CMS.DataCom
{
    using System.Runtime.Serialization;

    [DataContract(Name = "com.jigsaw.api.searchget.model.PartnerInfo")]
    public class Partner
    {
        [DataMember(Name = "pointBalance")]
        public long Points { get; set; }
    }
}
