/*
 * Holds a user's point count, read from the "points" member.
 */
namespace CMS.DataCom
{
    using System.Runtime.Serialization;

    [DataContract(Name = "com.jigsaw.api.searchget.model.UserInfo")]
    public class User
    {
        [DataMember(Name="points")]
        public long Points { get; set; }
    }
}
