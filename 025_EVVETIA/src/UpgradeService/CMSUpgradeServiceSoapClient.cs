using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace EVVETIA.UpgradeService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class CMSUpgradeServiceSoapClient : ClientBase<CMSUpgradeServiceSoap>, CMSUpgradeServiceSoap
    {
        public CMSUpgradeServiceSoapClient()
        {
        }

        public CMSUpgradeServiceSoapClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CMSUpgradeServiceSoapClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CMSUpgradeServiceSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CMSUpgradeServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetHotfixListResponse CMSUpgradeServiceSoap.GetHotfixList(GetHotfixListRequest request)
        {
            return base.Channel.GetHotfixList(request);
        }

        public HotfixListItem[] GetHotfixList(int id)
        {
            GetHotfixListRequest request = new GetHotfixListRequest();
            request.Body = new GetHotfixListRequestBody();
            request.Body.id = id;
            GetHotfixListResponse gotResponse = ((CMSUpgradeServiceSoap)this).GetHotfixList(request);
            return gotResponse.Body.GetHotfixListResult;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetHotfixListFromResponse CMSUpgradeServiceSoap.GetHotfixListFrom(GetHotfixListFromRequest request)
        {
            return base.Channel.GetHotfixListFrom(request);
        }

        public HotfixListItem[] GetHotfixListFrom(System.DateTime from)
        {
            GetHotfixListFromRequest request = new GetHotfixListFromRequest();
            request.Body = new GetHotfixListFromRequestBody();
            request.Body.from = from;
            GetHotfixListFromResponse gotResponse = ((CMSUpgradeServiceSoap)this).GetHotfixListFrom(request);
            return gotResponse.Body.GetHotfixListFromResult;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetHotfixesResponse CMSUpgradeServiceSoap.GetHotfixes(GetHotfixesRequest request)
        {
            return base.Channel.GetHotfixes(request);
        }

        public HotfixListItem[] GetHotfixes(int fromVersion, int toVersion)
        {
            GetHotfixesRequest request = new GetHotfixesRequest();
            request.Body = new GetHotfixesRequestBody();
            request.Body.fromVersion = fromVersion;
            request.Body.toVersion = toVersion;
            GetHotfixesResponse gotResponse = ((CMSUpgradeServiceSoap)this).GetHotfixes(request);
            return gotResponse.Body.GetHotfixesResult;
        }

        public HotfixListItemAdditionalInfo GeHotfixAdditionalInfo(int id)
        {
            return base.Channel.GeHotfixAdditionalInfo(id);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetUpgradeListResponse CMSUpgradeServiceSoap.GetUpgradeList(GetUpgradeListRequest request)
        {
            return base.Channel.GetUpgradeList(request);
        }

        public UpgradeListItem[] GetUpgradeList(int id)
        {
            GetUpgradeListRequest request = new GetUpgradeListRequest();
            request.Body = new GetUpgradeListRequestBody();
            request.Body.id = id;
            GetUpgradeListResponse gotResponse = ((CMSUpgradeServiceSoap)this).GetUpgradeList(request);
            return gotResponse.Body.GetUpgradeListResult;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetUpgradeListFromResponse CMSUpgradeServiceSoap.GetUpgradeListFrom(GetUpgradeListFromRequest request)
        {
            return base.Channel.GetUpgradeListFrom(request);
        }

        public UpgradeListItem[] GetUpgradeListFrom(System.DateTime from)
        {
            GetUpgradeListFromRequest request = new GetUpgradeListFromRequest();
            request.Body = new GetUpgradeListFromRequestBody();
            request.Body.from = from;
            GetUpgradeListFromResponse gotResponse = ((CMSUpgradeServiceSoap)this).GetUpgradeListFrom(request);
            return gotResponse.Body.GetUpgradeListFromResult;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetUpgradesResponse CMSUpgradeServiceSoap.GetUpgrades(GetUpgradesRequest request)
        {
            return base.Channel.GetUpgrades(request);
        }

        public UpgradeListItem[] GetUpgrades(int fromVersion, int toVersion)
        {
            GetUpgradesRequest request = new GetUpgradesRequest();
            request.Body = new GetUpgradesRequestBody();
            request.Body.fromVersion = fromVersion;
            request.Body.toVersion = toVersion;
            GetUpgradesResponse gotResponse = ((CMSUpgradeServiceSoap)this).GetUpgrades(request);
            return gotResponse.Body.GetUpgradesResult;
        }

        public UpgradeListItemAdditionalInfo GeUpgradeDescription(int id)
        {
            return base.Channel.GeUpgradeDescription(id);
        }

        public bool CheckEVVETIALatestVersion(int verMajor, int verMinor, int verBuild, int verRevision)
        {
            return base.Channel.CheckEVVETIALatestVersion(verMajor, verMinor, verBuild, verRevision);
        }
    }
}
