using System;
using System.Runtime.Serialization;

namespace EVVETIA.UpgradeService
{
    /// <summary>
    /// Upgrade as listed by the upgrade service.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class UpgradeListItem
    {
        [DataMember(Order = 0)]
        public string FromVersion { get; set; }

        [DataMember(Order = 1)]
        public string ToVersion { get; set; }

        [DataMember(Order = 2)]
        public int DocumentID { get; set; }

        [DataMember(Order = 3)]
        public DateTime ReleaseDate { get; set; }

        [DataMember(Order = 4)]
        public string BaseURLPath { get; set; }

        [DataMember(Order = 5)]
        public string DisplayName { get; set; }

        [DataMember(Order = 6)]
        public string AvailableOnlyFor { get; set; }
    }
}
