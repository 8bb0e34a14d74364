using System;
using System.Runtime.Serialization;

namespace EVVETIA.UpgradeService
{
    /// <summary>
    /// Hotfix as listed by the upgrade service.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class HotfixListItem
    {
        [DataMember(Order = 0)]
        public string Version { get; set; }

        [DataMember(Order = 1)]
        public int DocumentID { get; set; }

        [DataMember(Order = 2)]
        public DateTime ReleaseDate { get; set; }

        [DataMember(Order = 3)]
        public string BaseURLPath { get; set; }

        [DataMember(Order = 4)]
        public string DisplayName { get; set; }

        [DataMember(Order = 5)]
        public string AvailableOnlyFor { get; set; }
    }
}
