using System.Runtime.Serialization;

namespace EVVETIA.UpgradeService
{
    /// <summary>
    /// Additional information (the HTML description) of a listed upgrade.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class UpgradeListItemAdditionalInfo
    {
        [DataMember(Order = 0)]
        public string Description { get; set; }
    }
}
