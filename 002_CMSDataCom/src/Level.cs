/*
 * Holds one level entry as serialized: its name, an optional contact count and a URL, in the same
 * shape as Department.
 */
namespace CMS.DataCom
{
    using System.Runtime.Serialization;

    [DataContract]
    public class Level
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "contact_count")]
        public int? ContactCount { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }
    }
}
