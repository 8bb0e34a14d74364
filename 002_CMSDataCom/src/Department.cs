/*
 * Holds one department entry as serialized: its name, an optional contact count and a URL.
 */
namespace CMS.DataCom
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class Department
    {
        [DataMember(Name = "name")]
        public String Name { get; set; }

        /// <summary>
        /// Nullable so a missing count stays null.
        /// </summary>
        [DataMember(Name = "contact_count")]
        public int? ContactCount { get; set; }

        [DataMember(Name = "url")]
        public String Url { get; set; }
    }
}
