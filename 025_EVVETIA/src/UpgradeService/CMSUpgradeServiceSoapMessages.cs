using System.Runtime.Serialization;
using System.ServiceModel;

namespace EVVETIA.UpgradeService
{
    // Request and response messages of the list operations of CMSUpgradeServiceSoap (document/literal, wrapped by hand).

    [MessageContract(IsWrapped = false)]
    public class GetHotfixListRequest
    {
        [MessageBodyMember(Name = "GetHotfixList", Namespace = "http://tempuri.org/", Order = 0)]
        public GetHotfixListRequestBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetHotfixListRequestBody
    {
        [DataMember(Order = 0)]
        public int id;
    }

    [MessageContract(IsWrapped = false)]
    public class GetHotfixListResponse
    {
        [MessageBodyMember(Name = "GetHotfixListResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetHotfixListResponseBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetHotfixListResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public HotfixListItem[] GetHotfixListResult;
    }

    [MessageContract(IsWrapped = false)]
    public class GetHotfixListFromRequest
    {
        [MessageBodyMember(Name = "GetHotfixListFrom", Namespace = "http://tempuri.org/", Order = 0)]
        public GetHotfixListFromRequestBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetHotfixListFromRequestBody
    {
        [DataMember(Order = 0)]
        public System.DateTime from;
    }

    [MessageContract(IsWrapped = false)]
    public class GetHotfixListFromResponse
    {
        [MessageBodyMember(Name = "GetHotfixListFromResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetHotfixListFromResponseBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetHotfixListFromResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public HotfixListItem[] GetHotfixListFromResult;
    }

    [MessageContract(IsWrapped = false)]
    public class GetHotfixesRequest
    {
        [MessageBodyMember(Name = "GetHotfixes", Namespace = "http://tempuri.org/", Order = 0)]
        public GetHotfixesRequestBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetHotfixesRequestBody
    {
        [DataMember(Order = 0)]
        public int fromVersion;
        [DataMember(Order = 1)]
        public int toVersion;
    }

    [MessageContract(IsWrapped = false)]
    public class GetHotfixesResponse
    {
        [MessageBodyMember(Name = "GetHotfixesResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetHotfixesResponseBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetHotfixesResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public HotfixListItem[] GetHotfixesResult;
    }

    [MessageContract(IsWrapped = false)]
    public class GetUpgradeListRequest
    {
        [MessageBodyMember(Name = "GetUpgradeList", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUpgradeListRequestBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUpgradeListRequestBody
    {
        [DataMember(Order = 0)]
        public int id;
    }

    [MessageContract(IsWrapped = false)]
    public class GetUpgradeListResponse
    {
        [MessageBodyMember(Name = "GetUpgradeListResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUpgradeListResponseBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUpgradeListResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public UpgradeListItem[] GetUpgradeListResult;
    }

    [MessageContract(IsWrapped = false)]
    public class GetUpgradeListFromRequest
    {
        [MessageBodyMember(Name = "GetUpgradeListFrom", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUpgradeListFromRequestBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUpgradeListFromRequestBody
    {
        [DataMember(Order = 0)]
        public System.DateTime from;
    }

    [MessageContract(IsWrapped = false)]
    public class GetUpgradeListFromResponse
    {
        [MessageBodyMember(Name = "GetUpgradeListFromResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUpgradeListFromResponseBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUpgradeListFromResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public UpgradeListItem[] GetUpgradeListFromResult;
    }

    [MessageContract(IsWrapped = false)]
    public class GetUpgradesRequest
    {
        [MessageBodyMember(Name = "GetUpgrades", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUpgradesRequestBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUpgradesRequestBody
    {
        [DataMember(Order = 0)]
        public int fromVersion;
        [DataMember(Order = 1)]
        public int toVersion;
    }

    [MessageContract(IsWrapped = false)]
    public class GetUpgradesResponse
    {
        [MessageBodyMember(Name = "GetUpgradesResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUpgradesResponseBody Body;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUpgradesResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public UpgradeListItem[] GetUpgradesResult;
    }
}
