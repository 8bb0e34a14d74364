using System.ServiceModel;

namespace EVVETIA.UpgradeService
{
    /// <summary>
    /// Contract of the upgrade web service that lists the hotfixes and upgrades (SOAP 1.1, basicHttpBinding).
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "UpgradeService.CMSUpgradeServiceSoap")]
    public interface CMSUpgradeServiceSoap
    {
        [OperationContract(Action = "http://tempuri.org/GetHotfixList", ReplyAction = "*")]
        GetHotfixListResponse GetHotfixList(GetHotfixListRequest request);

        [OperationContract(Action = "http://tempuri.org/GetHotfixListFrom", ReplyAction = "*")]
        GetHotfixListFromResponse GetHotfixListFrom(GetHotfixListFromRequest request);

        [OperationContract(Action = "http://tempuri.org/GetHotfixes", ReplyAction = "*")]
        GetHotfixesResponse GetHotfixes(GetHotfixesRequest request);

        [OperationContract(Action = "http://tempuri.org/GeHotfixAdditionalInfo", ReplyAction = "*")]
        HotfixListItemAdditionalInfo GeHotfixAdditionalInfo(int id);

        [OperationContract(Action = "http://tempuri.org/GetUpgradeList", ReplyAction = "*")]
        GetUpgradeListResponse GetUpgradeList(GetUpgradeListRequest request);

        [OperationContract(Action = "http://tempuri.org/GetUpgradeListFrom", ReplyAction = "*")]
        GetUpgradeListFromResponse GetUpgradeListFrom(GetUpgradeListFromRequest request);

        [OperationContract(Action = "http://tempuri.org/GetUpgrades", ReplyAction = "*")]
        GetUpgradesResponse GetUpgrades(GetUpgradesRequest request);

        [OperationContract(Action = "http://tempuri.org/GeUpgradeDescription", ReplyAction = "*")]
        UpgradeListItemAdditionalInfo GeUpgradeDescription(int id);

        [OperationContract(Action = "http://tempuri.org/CheckEVVETIALatestVersion", ReplyAction = "*")]
        bool CheckEVVETIALatestVersion(int verMajor, int verMinor, int verBuild, int verRevision);
    }

}
