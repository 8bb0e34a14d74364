namespace EVVETIA {
    using System.Reflection;
    
    
    /// <summary>
    ///   Třída prostředku ve fortě s přísným nastavením typu pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla generována třídou StronglyTypedResourceBuilder
    // prostřednictvím nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a spusťte znovu ResGen
    // se spuštěnou možností /str, nebo znovu sestavte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Vrací ukládanou instanci ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EVVETIA.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí třídy prostředku ve fortě s přísným nastavením typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string deploy_lblcertificatethumbprint_tt {
            get {
                return ResourceManager.GetString("deploy.lblcertificatethumbprint.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblenvironment_tt {
            get {
                return ResourceManager.GetString("deploy.lblenvironment.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblhostedservicename_tt {
            get {
                return ResourceManager.GetString("deploy.lblhostedservicename.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblrdcertificate_tt {
            get {
                return ResourceManager.GetString("deploy.lblrdcertificate.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblrdcertificatepassword_tt {
            get {
                return ResourceManager.GetString("deploy.lblrdcertificatepassword.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblrdconfirmpassword_tt {
            get {
                return ResourceManager.GetString("deploy.lblrdconfirmpassword.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblrdlogin_tt {
            get {
                return ResourceManager.GetString("deploy.lblrdlogin.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblrdpassword_tt {
            get {
                return ResourceManager.GetString("deploy.lblrdpassword.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblsqllogin_tt {
            get {
                return ResourceManager.GetString("deploy.lblsqllogin.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblsqlpassword_tt {
            get {
                return ResourceManager.GetString("deploy.lblsqlpassword.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblsqlservername_tt {
            get {
                return ResourceManager.GetString("deploy.lblsqlservername.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblstorageaccesskey_tt {
            get {
                return ResourceManager.GetString("deploy.lblstorageaccesskey.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblstoragename_tt {
            get {
                return ResourceManager.GetString("deploy.lblstoragename.tt", resourceCulture);
            }
        }
        
        internal static string deploy_lblsubscriptionid_tt {
            get {
                return ResourceManager.GetString("deploy.lblsubscriptionid.tt", resourceCulture);
            }
        }
        
        internal static string deploy_missingsettings {
            get {
                return ResourceManager.GetString("deploy.missingsettings", resourceCulture);
            }
        }
        
        internal static string deploy_passwordsdifferent {
            get {
                return ResourceManager.GetString("deploy.passwordsdifferent", resourceCulture);
            }
        }
        
        internal static string deploy_profiledeleted {
            get {
                return ResourceManager.GetString("deploy.profiledeleted", resourceCulture);
            }
        }
        
        internal static string deploy_profilesaved {
            get {
                return ResourceManager.GetString("deploy.profilesaved", resourceCulture);
            }
        }
        
        internal static string deploy_sqlpasswordsdifferent {
            get {
                return ResourceManager.GetString("deploy.sqlpasswordsdifferent", resourceCulture);
            }
        }
        
        internal static string deploy_wrongcertificatepathorpassword {
            get {
                return ResourceManager.GetString("deploy.wrongcertificatepathorpassword", resourceCulture);
            }
        }
        
        internal static string deploy_wrongpassword {
            get {
                return ResourceManager.GetString("deploy.wrongpassword", resourceCulture);
            }
        }
        
        internal static string deploy_wrongsqlpassword {
            get {
                return ResourceManager.GetString("deploy.wrongsqlpassword", resourceCulture);
            }
        }
        
        internal static string filter_lblfilter {
            get {
                return ResourceManager.GetString("filter.lblfilter", resourceCulture);
            }
        }
        
        internal static string FormCheck_applyingstopped {
            get {
                return ResourceManager.GetString("FormCheck.applyingstopped", resourceCulture);
            }
        }
        
        internal static string FormCheck_btnclose {
            get {
                return ResourceManager.GetString("FormCheck.btnclose", resourceCulture);
            }
        }
        
        internal static string FormCheck_btnstop {
            get {
                return ResourceManager.GetString("FormCheck.btnstop", resourceCulture);
            }
        }
        
        internal static string FormCheck_deletingextractedhotfixes {
            get {
                return ResourceManager.GetString("FormCheck.deletingextractedhotfixes", resourceCulture);
            }
        }
        
        internal static string FormCheck_deletingtemporarystoragefailed {
            get {
                return ResourceManager.GetString("FormCheck.deletingtemporarystoragefailed", resourceCulture);
            }
        }
        
        internal static string FormCheck_extractinghotfixes {
            get {
                return ResourceManager.GetString("FormCheck.extractinghotfixes", resourceCulture);
            }
        }
        
        internal static string FormCheck_extractingsetupfilefailed {
            get {
                return ResourceManager.GetString("FormCheck.extractingsetupfilefailed", resourceCulture);
            }
        }
        
        internal static string FormCheck_header {
            get {
                return ResourceManager.GetString("FormCheck.header", resourceCulture);
            }
        }
        
        internal static string FormCheck_headercheck {
            get {
                return ResourceManager.GetString("FormCheck.headercheck", resourceCulture);
            }
        }
        
        internal static string FormCheck_headerupdatefiles {
            get {
                return ResourceManager.GetString("FormCheck.headerupdatefiles", resourceCulture);
            }
        }
        
        internal static string FormCheck_hotfixinginprogress {
            get {
                return ResourceManager.GetString("FormCheck.hotfixinginprogress", resourceCulture);
            }
        }
        
        internal static string FormCheck_lblavalableupgrades {
            get {
                return ResourceManager.GetString("FormCheck.lblavalableupgrades", resourceCulture);
            }
        }
        
        internal static string FormCheck_lbldescription {
            get {
                return ResourceManager.GetString("FormCheck.lbldescription", resourceCulture);
            }
        }
        
        internal static string FormCheck_lbldescriptioncheck {
            get {
                return ResourceManager.GetString("FormCheck.lbldescriptioncheck", resourceCulture);
            }
        }
        
        internal static string FormCheck_lblfailedtoconnect {
            get {
                return ResourceManager.GetString("FormCheck.lblfailedtoconnect", resourceCulture);
            }
        }
        
        internal static string FormCheck_lblprojectstoupdate {
            get {
                return ResourceManager.GetString("FormCheck.lblprojectstoupdate", resourceCulture);
            }
        }
        
        internal static string FormCheck_lblupdatedescription {
            get {
                return ResourceManager.GetString("FormCheck.lblupdatedescription", resourceCulture);
            }
        }
        
        internal static string FormCheck_nofilesneeded {
            get {
                return ResourceManager.GetString("FormCheck.nofilesneeded", resourceCulture);
            }
        }
        
        internal static string FormCheck_noinstanceselected {
            get {
                return ResourceManager.GetString("FormCheck.noinstanceselected", resourceCulture);
            }
        }
        
        internal static string FormCheck_nonewhotfixesorupgradesavailable {
            get {
                return ResourceManager.GetString("FormCheck.nonewhotfixesorupgradesavailable", resourceCulture);
            }
        }
        
        internal static string FormCheck_servicefailedloadedfromfile {
            get {
                return ResourceManager.GetString("FormCheck.servicefailedloadedfromfile", resourceCulture);
            }
        }
        
        internal static string FormCheck_servicefailednotloadedfromfile {
            get {
                return ResourceManager.GetString("FormCheck.servicefailednotloadedfromfile", resourceCulture);
            }
        }
        
        internal static string FormCheck_setupfilenotsignedorcorrupted {
            get {
                return ResourceManager.GetString("FormCheck.setupfilenotsignedorcorrupted", resourceCulture);
            }
        }
        
        internal static string FormCheck_titlechecknew {
            get {
                return ResourceManager.GetString("FormCheck.titlechecknew", resourceCulture);
            }
        }
        
        internal static string FormCheck_titlehotfixupgrade {
            get {
                return ResourceManager.GetString("FormCheck.titlehotfixupgrade", resourceCulture);
            }
        }
        
        internal static string FormCheck_titleupdatefiles {
            get {
                return ResourceManager.GetString("FormCheck.titleupdatefiles", resourceCulture);
            }
        }
        
        internal static string FormCorruptedFile_backupfile {
            get {
                return ResourceManager.GetString("FormCorruptedFile.backupfile", resourceCulture);
            }
        }
        
        internal static string FormCorruptedFile_btnok {
            get {
                return ResourceManager.GetString("FormCorruptedFile.btnok", resourceCulture);
            }
        }
        
        internal static string FormCorruptedFile_lblMessage {
            get {
                return ResourceManager.GetString("FormCorruptedFile.lblMessage", resourceCulture);
            }
        }
        
        internal static string FormCorruptedFile_lbloriginalerror {
            get {
                return ResourceManager.GetString("FormCorruptedFile.lbloriginalerror", resourceCulture);
            }
        }
        
        internal static string formdeploy_btnDeleteProfile {
            get {
                return ResourceManager.GetString("formdeploy.btnDeleteProfile", resourceCulture);
            }
        }
        
        internal static string FormDeploy_btnRDCertificate {
            get {
                return ResourceManager.GetString("FormDeploy.btnRDCertificate", resourceCulture);
            }
        }
        
        internal static string formdeploy_btnSaveProfile {
            get {
                return ResourceManager.GetString("formdeploy.btnSaveProfile", resourceCulture);
            }
        }
        
        internal static string FormDeploy_cbProfiles_DefaultValue {
            get {
                return ResourceManager.GetString("FormDeploy.cbProfiles.DefaultValue", resourceCulture);
            }
        }
        
        internal static string FormDeploy_cbremotedesktopenabled {
            get {
                return ResourceManager.GetString("FormDeploy.cbremotedesktopenabled", resourceCulture);
            }
        }
        
        internal static string FormDeploy_cbSavePasswords {
            get {
                return ResourceManager.GetString("FormDeploy.cbSavePasswords", resourceCulture);
            }
        }
        
        internal static string FormDeploy_gbazureservice {
            get {
                return ResourceManager.GetString("FormDeploy.gbazureservice", resourceCulture);
            }
        }
        
        internal static string FormDeploy_gbAzureServices {
            get {
                return ResourceManager.GetString("FormDeploy.gbAzureServices", resourceCulture);
            }
        }
        
        internal static string FormDeploy_gbAzureServiceSettings {
            get {
                return ResourceManager.GetString("FormDeploy.gbAzureServiceSettings", resourceCulture);
            }
        }
        
        internal static string FormDeploy_gbremotedesktop {
            get {
                return ResourceManager.GetString("FormDeploy.gbremotedesktop", resourceCulture);
            }
        }
        
        internal static string FormDeploy_gbsqlazure {
            get {
                return ResourceManager.GetString("FormDeploy.gbsqlazure", resourceCulture);
            }
        }
        
        internal static string FormDeploy_gbSubscriptionSettings {
            get {
                return ResourceManager.GetString("FormDeploy.gbSubscriptionSettings", resourceCulture);
            }
        }
        
        internal static string FormDeploy_header {
            get {
                return ResourceManager.GetString("FormDeploy.header", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblAzureProfile {
            get {
                return ResourceManager.GetString("FormDeploy.lblAzureProfile", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblAzureService {
            get {
                return ResourceManager.GetString("FormDeploy.lblAzureService", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblcertificatethumbprint {
            get {
                return ResourceManager.GetString("FormDeploy.lblcertificatethumbprint", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblDataCenterLocation {
            get {
                return ResourceManager.GetString("FormDeploy.lblDataCenterLocation", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblenvironment {
            get {
                return ResourceManager.GetString("FormDeploy.lblenvironment", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblhostedservicename {
            get {
                return ResourceManager.GetString("FormDeploy.lblhostedservicename", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblProfile {
            get {
                return ResourceManager.GetString("FormDeploy.lblProfile", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblrdcertificate {
            get {
                return ResourceManager.GetString("FormDeploy.lblrdcertificate", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblrdcertificatepassword {
            get {
                return ResourceManager.GetString("FormDeploy.lblrdcertificatepassword", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblrdconfirmpassword {
            get {
                return ResourceManager.GetString("FormDeploy.lblrdconfirmpassword", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblrdlogin {
            get {
                return ResourceManager.GetString("FormDeploy.lblrdlogin", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblrdpassword {
            get {
                return ResourceManager.GetString("FormDeploy.lblrdpassword", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblSqlDatabaseName {
            get {
                return ResourceManager.GetString("FormDeploy.lblSqlDatabaseName", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblsqllogin {
            get {
                return ResourceManager.GetString("FormDeploy.lblsqllogin", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblSQLPassConfirm {
            get {
                return ResourceManager.GetString("FormDeploy.lblSQLPassConfirm", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblsqlpassword {
            get {
                return ResourceManager.GetString("FormDeploy.lblsqlpassword", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblsqlservername {
            get {
                return ResourceManager.GetString("FormDeploy.lblsqlservername", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblstorageaccesskey {
            get {
                return ResourceManager.GetString("FormDeploy.lblstorageaccesskey", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblstoragename {
            get {
                return ResourceManager.GetString("FormDeploy.lblstoragename", resourceCulture);
            }
        }
        
        internal static string FormDeploy_lblsubscriptionid {
            get {
                return ResourceManager.GetString("FormDeploy.lblsubscriptionid", resourceCulture);
            }
        }
        
        internal static string FormDeploy_newservicesettings {
            get {
                return ResourceManager.GetString("FormDeploy.newservicesettings", resourceCulture);
            }
        }
        
        internal static string FormDeploy_newsqlserver {
            get {
                return ResourceManager.GetString("FormDeploy.newsqlserver", resourceCulture);
            }
        }
        
        internal static string FormDeploy_rbCreateNewService {
            get {
                return ResourceManager.GetString("FormDeploy.rbCreateNewService", resourceCulture);
            }
        }
        
        internal static string FormDeploy_rbproduction {
            get {
                return ResourceManager.GetString("FormDeploy.rbproduction", resourceCulture);
            }
        }
        
        internal static string FormDeploy_rbstaging {
            get {
                return ResourceManager.GetString("FormDeploy.rbstaging", resourceCulture);
            }
        }
        
        internal static string FormDeploy_rbUseExistingService {
            get {
                return ResourceManager.GetString("FormDeploy.rbUseExistingService", resourceCulture);
            }
        }
        
        internal static string FormDeploy_title {
            get {
                return ResourceManager.GetString("FormDeploy.title", resourceCulture);
            }
        }
        
        internal static string FormDownloadFailed_header {
            get {
                return ResourceManager.GetString("FormDownloadFailed.header", resourceCulture);
            }
        }
        
        internal static string FormDownloadFailed_lbldownloadfailed {
            get {
                return ResourceManager.GetString("FormDownloadFailed.lbldownloadfailed", resourceCulture);
            }
        }
        
        internal static string FormDownloadFailed_lbldownloadfailedcontinue {
            get {
                return ResourceManager.GetString("FormDownloadFailed.lbldownloadfailedcontinue", resourceCulture);
            }
        }
        
        internal static string FormDownloadFailed_lbllog {
            get {
                return ResourceManager.GetString("FormDownloadFailed.lbllog", resourceCulture);
            }
        }
        
        internal static string FormDownloadFailed_title {
            get {
                return ResourceManager.GetString("FormDownloadFailed.title", resourceCulture);
            }
        }
        
        internal static string FormRegister_btnbrowse {
            get {
                return ResourceManager.GetString("FormRegister.btnbrowse", resourceCulture);
            }
        }
        
        internal static string FormRegister_header {
            get {
                return ResourceManager.GetString("FormRegister.header", resourceCulture);
            }
        }
        
        internal static string FormRegister_headerupdate {
            get {
                return ResourceManager.GetString("FormRegister.headerupdate", resourceCulture);
            }
        }
        
        internal static string FormRegister_httporhttpsprotocolrequired {
            get {
                return ResourceManager.GetString("FormRegister.httporhttpsprotocolrequired", resourceCulture);
            }
        }
        
        internal static string FormRegister_lbladdress {
            get {
                return ResourceManager.GetString("FormRegister.lbladdress", resourceCulture);
            }
        }
        
        internal static string FormRegister_lblname {
            get {
                return ResourceManager.GetString("FormRegister.lblname", resourceCulture);
            }
        }
        
        internal static string FormRegister_lblpath {
            get {
                return ResourceManager.GetString("FormRegister.lblpath", resourceCulture);
            }
        }
        
        internal static string FormRegister_lblshowlist {
            get {
                return ResourceManager.GetString("FormRegister.lblshowlist", resourceCulture);
            }
        }
        
        internal static string FormRegister_nameisempty {
            get {
                return ResourceManager.GetString("FormRegister.nameisempty", resourceCulture);
            }
        }
        
        internal static string FormRegister_nokenticoinstallation {
            get {
                return ResourceManager.GetString("FormRegister.nokenticoinstallation", resourceCulture);
            }
        }
        
        internal static string FormRegister_notkenticoinstallation {
            get {
                return ResourceManager.GetString("FormRegister.notkenticoinstallation", resourceCulture);
            }
        }
        
        internal static string FormRegister_notsupportedversion {
            get {
                return ResourceManager.GetString("FormRegister.notsupportedversion", resourceCulture);
            }
        }
        
        internal static string FormRegister_pathdoesnotexist {
            get {
                return ResourceManager.GetString("FormRegister.pathdoesnotexist", resourceCulture);
            }
        }
        
        internal static string FormRegister_title {
            get {
                return ResourceManager.GetString("FormRegister.title", resourceCulture);
            }
        }
        
        internal static string FormRegister_titleupdate {
            get {
                return ResourceManager.GetString("FormRegister.titleupdate", resourceCulture);
            }
        }
        
        internal static string FormRegister_unabletoconnecttodb {
            get {
                return ResourceManager.GetString("FormRegister.unabletoconnecttodb", resourceCulture);
            }
        }
        
        internal static string FormRegister_unabletoconnecttodbupdate {
            get {
                return ResourceManager.GetString("FormRegister.unabletoconnecttodbupdate", resourceCulture);
            }
        }
        
        internal static string FormRegister_urlisempty {
            get {
                return ResourceManager.GetString("FormRegister.urlisempty", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_btncancel {
            get {
                return ResourceManager.GetString("FormSelectSite.btncancel", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_btnselect {
            get {
                return ResourceManager.GetString("FormSelectSite.btnselect", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_collivesiteurl {
            get {
                return ResourceManager.GetString("FormSelectSite.collivesiteurl", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_colsitedisplayname {
            get {
                return ResourceManager.GetString("FormSelectSite.colsitedisplayname", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_colsitestatus {
            get {
                return ResourceManager.GetString("FormSelectSite.colsitestatus", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_header {
            get {
                return ResourceManager.GetString("FormSelectSite.header", resourceCulture);
            }
        }
        
        internal static string FormSelectSite_title {
            get {
                return ResourceManager.GetString("FormSelectSite.title", resourceCulture);
            }
        }
        
        internal static string FormSettings_btncheckupdates {
            get {
                return ResourceManager.GetString("FormSettings.btncheckupdates", resourceCulture);
            }
        }
        
        internal static string FormSettings_btnclear {
            get {
                return ResourceManager.GetString("FormSettings.btnclear", resourceCulture);
            }
        }
        
        internal static string FormSettings_grpcache {
            get {
                return ResourceManager.GetString("FormSettings.grpcache", resourceCulture);
            }
        }
        
        internal static string FormSettings_grpcheck {
            get {
                return ResourceManager.GetString("FormSettings.grpcheck", resourceCulture);
            }
        }
        
        internal static string FormSettings_grpnewupgradehotfix {
            get {
                return ResourceManager.GetString("FormSettings.grpnewupgradehotfix", resourceCulture);
            }
        }
        
        internal static string FormSettings_grpupdate {
            get {
                return ResourceManager.GetString("FormSettings.grpupdate", resourceCulture);
            }
        }
        
        internal static string FormSettings_header {
            get {
                return ResourceManager.GetString("FormSettings.header", resourceCulture);
            }
        }
        
        internal static string FormSettings_lblcachedirfound {
            get {
                return ResourceManager.GetString("FormSettings.lblcachedirfound", resourceCulture);
            }
        }
        
        internal static string FormSettings_lblcachedirnotfound {
            get {
                return ResourceManager.GetString("FormSettings.lblcachedirnotfound", resourceCulture);
            }
        }
        
        internal static string FormSettings_lblcachelocation {
            get {
                return ResourceManager.GetString("FormSettings.lblcachelocation", resourceCulture);
            }
        }
        
        internal static string FormSettings_lblupdate {
            get {
                return ResourceManager.GetString("FormSettings.lblupdate", resourceCulture);
            }
        }
        
        internal static string FormSettings_radannounce {
            get {
                return ResourceManager.GetString("FormSettings.radannounce", resourceCulture);
            }
        }
        
        internal static string FormSettings_raddownload {
            get {
                return ResourceManager.GetString("FormSettings.raddownload", resourceCulture);
            }
        }
        
        internal static string FormSettings_radmanually {
            get {
                return ResourceManager.GetString("FormSettings.radmanually", resourceCulture);
            }
        }
        
        internal static string FormSettings_radonstart {
            get {
                return ResourceManager.GetString("FormSettings.radonstart", resourceCulture);
            }
        }
        
        internal static string FormSettings_tabcache {
            get {
                return ResourceManager.GetString("FormSettings.tabcache", resourceCulture);
            }
        }
        
        internal static string FormSettings_tabgeneral {
            get {
                return ResourceManager.GetString("FormSettings.tabgeneral", resourceCulture);
            }
        }
        
        internal static string FormSettings_tabupdate {
            get {
                return ResourceManager.GetString("FormSettings.tabupdate", resourceCulture);
            }
        }
        
        internal static string FormSettings_title {
            get {
                return ResourceManager.GetString("FormSettings.title", resourceCulture);
            }
        }
        
        internal static string FormUninstall_btnuninstall {
            get {
                return ResourceManager.GetString("FormUninstall.btnuninstall", resourceCulture);
            }
        }
        
        internal static string FormUninstall_chkapppool {
            get {
                return ResourceManager.GetString("FormUninstall.chkapppool", resourceCulture);
            }
        }
        
        internal static string FormUninstall_chkdatabase {
            get {
                return ResourceManager.GetString("FormUninstall.chkdatabase", resourceCulture);
            }
        }
        
        internal static string FormUninstall_chkfilesystem {
            get {
                return ResourceManager.GetString("FormUninstall.chkfilesystem", resourceCulture);
            }
        }
        
        internal static string FormUninstall_chkremoveitem {
            get {
                return ResourceManager.GetString("FormUninstall.chkremoveitem", resourceCulture);
            }
        }
        
        internal static string FormUninstall_chkshowerrors {
            get {
                return ResourceManager.GetString("FormUninstall.chkshowerrors", resourceCulture);
            }
        }
        
        internal static string FormUninstall_grpaction {
            get {
                return ResourceManager.GetString("FormUninstall.grpaction", resourceCulture);
            }
        }
        
        internal static string FormUninstall_header {
            get {
                return ResourceManager.GetString("FormUninstall.header", resourceCulture);
            }
        }
        
        internal static string FormUninstall_lblfinished {
            get {
                return ResourceManager.GetString("FormUninstall.lblfinished", resourceCulture);
            }
        }
        
        internal static string FormUninstall_lblprogresslog {
            get {
                return ResourceManager.GetString("FormUninstall.lblprogresslog", resourceCulture);
            }
        }
        
        internal static string FormUninstall_lblwillbeuninstalled {
            get {
                return ResourceManager.GetString("FormUninstall.lblwillbeuninstalled", resourceCulture);
            }
        }
        
        internal static string FormUninstall_radremoveall {
            get {
                return ResourceManager.GetString("FormUninstall.radremoveall", resourceCulture);
            }
        }
        
        internal static string FormUninstall_radremoveselected {
            get {
                return ResourceManager.GetString("FormUninstall.radremoveselected", resourceCulture);
            }
        }
        
        internal static string FormUninstall_title {
            get {
                return ResourceManager.GetString("FormUninstall.title", resourceCulture);
            }
        }
        
        internal static string FormUninstall_uninstallfailedseelog {
            get {
                return ResourceManager.GetString("FormUninstall.uninstallfailedseelog", resourceCulture);
            }
        }
        
        internal static string FormUninstall_uninstallstopped {
            get {
                return ResourceManager.GetString("FormUninstall.uninstallstopped", resourceCulture);
            }
        }
        
        internal static string FormUninstallConfirm_btncancel {
            get {
                return ResourceManager.GetString("FormUninstallConfirm.btncancel", resourceCulture);
            }
        }
        
        internal static string FormUninstallConfirm_btnignore {
            get {
                return ResourceManager.GetString("FormUninstallConfirm.btnignore", resourceCulture);
            }
        }
        
        internal static string FormUninstallConfirm_btnskip {
            get {
                return ResourceManager.GetString("FormUninstallConfirm.btnskip", resourceCulture);
            }
        }
        
        internal static string FormUninstallConfirm_lblMessage {
            get {
                return ResourceManager.GetString("FormUninstallConfirm.lblMessage", resourceCulture);
            }
        }
        
        internal static string general_apply {
            get {
                return ResourceManager.GetString("general.apply", resourceCulture);
            }
        }
        
        internal static string general_cancel {
            get {
                return ResourceManager.GetString("general.cancel", resourceCulture);
            }
        }
        
        internal static string general_close {
            get {
                return ResourceManager.GetString("general.close", resourceCulture);
            }
        }
        
        internal static string general_continue {
            get {
                return ResourceManager.GetString("general.continue", resourceCulture);
            }
        }
        
        internal static string general_download {
            get {
                return ResourceManager.GetString("general.download", resourceCulture);
            }
        }
        
        internal static string general_error {
            get {
                return ResourceManager.GetString("general.error", resourceCulture);
            }
        }
        
        internal static string general_failed {
            get {
                return ResourceManager.GetString("general.failed", resourceCulture);
            }
        }
        
        internal static string general_next {
            get {
                return ResourceManager.GetString("general.next", resourceCulture);
            }
        }
        
        internal static string general_no {
            get {
                return ResourceManager.GetString("general.no", resourceCulture);
            }
        }
        
        internal static string general_ok {
            get {
                return ResourceManager.GetString("general.ok", resourceCulture);
            }
        }
        
        internal static string general_stop {
            get {
                return ResourceManager.GetString("general.stop", resourceCulture);
            }
        }
        
        internal static string general_yes {
            get {
                return ResourceManager.GetString("general.yes", resourceCulture);
            }
        }
        
        internal static string evvetia_hotfixestree {
            get {
                return ResourceManager.GetString("evvetia.hotfixestree", resourceCulture);
            }
        }
        
        internal static string evvetia_upgradestree {
            get {
                return ResourceManager.GetString("evvetia.upgradestree", resourceCulture);
            }
        }
        
        internal static string main_deleteconfirm {
            get {
                return ResourceManager.GetString("main.deleteconfirm", resourceCulture);
            }
        }
        
        internal static string main_downloading {
            get {
                return ResourceManager.GetString("main.downloading", resourceCulture);
            }
        }
        
        internal static string main_doyouwanttodownload {
            get {
                return ResourceManager.GetString("main.doyouwanttodownload", resourceCulture);
            }
        }
        
        internal static string main_failedtorunbrowser {
            get {
                return ResourceManager.GetString("main.failedtorunbrowser", resourceCulture);
            }
        }
        
        internal static string main_failedtorunexteernalapplication {
            get {
                return ResourceManager.GetString("main.failedtorunexteernalapplication", resourceCulture);
            }
        }
        
        internal static string main_installernotfound {
            get {
                return ResourceManager.GetString("main.installernotfound", resourceCulture);
            }
        }
        
        internal static string main_itmbrowse {
            get {
                return ResourceManager.GetString("main.itmbrowse", resourceCulture);
            }
        }
        
        internal static string main_itmmodify {
            get {
                return ResourceManager.GetString("main.itmmodify", resourceCulture);
            }
        }
        
        internal static string main_itmregister {
            get {
                return ResourceManager.GetString("main.itmregister", resourceCulture);
            }
        }
        
        internal static string main_itmuninstall {
            get {
                return ResourceManager.GetString("main.itmuninstall", resourceCulture);
            }
        }
        
        internal static string main_itmunregister {
            get {
                return ResourceManager.GetString("main.itmunregister", resourceCulture);
            }
        }
        
        internal static string main_itmupgradehotfix {
            get {
                return ResourceManager.GetString("main.itmupgradehotfix", resourceCulture);
            }
        }
        
        internal static string main_pathtoselectedinstancedoesnotexist {
            get {
                return ResourceManager.GetString("main.pathtoselectedinstancedoesnotexist", resourceCulture);
            }
        }
        
        internal static string main_servicemanagernotfound {
            get {
                return ResourceManager.GetString("main.servicemanagernotfound", resourceCulture);
            }
        }
        
        internal static string main_title {
            get {
                return ResourceManager.GetString("main.title", resourceCulture);
            }
        }
        
        internal static string main_titleconfirm {
            get {
                return ResourceManager.GetString("main.titleconfirm", resourceCulture);
            }
        }
        
        internal static string main_tladministration {
            get {
                return ResourceManager.GetString("main.tladministration", resourceCulture);
            }
        }
        
        internal static string main_tladministrationtooltip {
            get {
                return ResourceManager.GetString("main.tladministrationtooltip", resourceCulture);
            }
        }
        
        internal static string main_tlbrowse {
            get {
                return ResourceManager.GetString("main.tlbrowse", resourceCulture);
            }
        }
        
        internal static string main_tlbrowsetooltip {
            get {
                return ResourceManager.GetString("main.tlbrowsetooltip", resourceCulture);
            }
        }
        
        internal static string main_tlcheck {
            get {
                return ResourceManager.GetString("main.tlcheck", resourceCulture);
            }
        }
        
        internal static string main_tlchecktooltip {
            get {
                return ResourceManager.GetString("main.tlchecktooltip", resourceCulture);
            }
        }
        
        internal static string main_tledit {
            get {
                return ResourceManager.GetString("main.tledit", resourceCulture);
            }
        }
        
        internal static string main_tledittooltip {
            get {
                return ResourceManager.GetString("main.tledittooltip", resourceCulture);
            }
        }
        
        internal static string main_tlinstall {
            get {
                return ResourceManager.GetString("main.tlinstall", resourceCulture);
            }
        }
        
        internal static string main_tlinstalltooltip {
            get {
                return ResourceManager.GetString("main.tlinstalltooltip", resourceCulture);
            }
        }
        
        internal static string main_tlregister {
            get {
                return ResourceManager.GetString("main.tlregister", resourceCulture);
            }
        }
        
        internal static string main_tlregistertooltip {
            get {
                return ResourceManager.GetString("main.tlregistertooltip", resourceCulture);
            }
        }
        
        internal static string main_tlservices {
            get {
                return ResourceManager.GetString("main.tlservices", resourceCulture);
            }
        }
        
        internal static string main_tlservicestooltip {
            get {
                return ResourceManager.GetString("main.tlservicestooltip", resourceCulture);
            }
        }
        
        internal static string main_tlsettings {
            get {
                return ResourceManager.GetString("main.tlsettings", resourceCulture);
            }
        }
        
        internal static string main_tluninstall {
            get {
                return ResourceManager.GetString("main.tluninstall", resourceCulture);
            }
        }
        
        internal static string main_tluninstalltooltip {
            get {
                return ResourceManager.GetString("main.tluninstalltooltip", resourceCulture);
            }
        }
        
        internal static string main_tlunregister {
            get {
                return ResourceManager.GetString("main.tlunregister", resourceCulture);
            }
        }
        
        internal static string main_tlunregistertooltip {
            get {
                return ResourceManager.GetString("main.tlunregistertooltip", resourceCulture);
            }
        }
        
        internal static string main_tlupgrade {
            get {
                return ResourceManager.GetString("main.tlupgrade", resourceCulture);
            }
        }
        
        internal static string main_tlupgradetooltip {
            get {
                return ResourceManager.GetString("main.tlupgradetooltip", resourceCulture);
            }
        }
        
        internal static string MainForm_updateavailable {
            get {
                return ResourceManager.GetString("MainForm.updateavailable", resourceCulture);
            }
        }
        
        internal static string MainForm_updateavailabletitle {
            get {
                return ResourceManager.GetString("MainForm.updateavailabletitle", resourceCulture);
            }
        }
        
        internal static string mess_confirmation {
            get {
                return ResourceManager.GetString("mess.confirmation", resourceCulture);
            }
        }
        
        internal static string mess_error {
            get {
                return ResourceManager.GetString("mess.error", resourceCulture);
            }
        }
        
        internal static string mess_information {
            get {
                return ResourceManager.GetString("mess.information", resourceCulture);
            }
        }
        
        internal static string mess_warning {
            get {
                return ResourceManager.GetString("mess.warning", resourceCulture);
            }
        }
        
        internal static string mvc_site {
            get {
                return ResourceManager.GetString("mvc.site", resourceCulture);
            }
        }
        
        internal static string projcheck_inconsistentprojecthotfixversions {
            get {
                return ResourceManager.GetString("projcheck.inconsistentprojecthotfixversions", resourceCulture);
            }
        }
        
        internal static string projcheck_pathnotfound {
            get {
                return ResourceManager.GetString("projcheck.pathnotfound", resourceCulture);
            }
        }
        
        internal static string projcheck_unabletodetecthotfixversion {
            get {
                return ResourceManager.GetString("projcheck.unabletodetecthotfixversion", resourceCulture);
            }
        }
        
        internal static string siteselector_btngo {
            get {
                return ResourceManager.GetString("siteselector.btngo", resourceCulture);
            }
        }
        
        internal static string siteselector_btnsearch {
            get {
                return ResourceManager.GetString("siteselector.btnsearch", resourceCulture);
            }
        }
        
        internal static string siteselector_lblsearch {
            get {
                return ResourceManager.GetString("siteselector.lblsearch", resourceCulture);
            }
        }
        
        internal static string status_checkingprojectconsistency {
            get {
                return ResourceManager.GetString("status.checkingprojectconsistency", resourceCulture);
            }
        }
        
        internal static string status_hotfixandupgradeavail {
            get {
                return ResourceManager.GetString("status.hotfixandupgradeavail", resourceCulture);
            }
        }
        
        internal static string status_hotfixavail {
            get {
                return ResourceManager.GetString("status.hotfixavail", resourceCulture);
            }
        }
        
        internal static string status_upgradeavail {
            get {
                return ResourceManager.GetString("status.upgradeavail", resourceCulture);
            }
        }
        
        internal static string threaddownload_downloadingfile {
            get {
                return ResourceManager.GetString("threaddownload.downloadingfile", resourceCulture);
            }
        }
        
        internal static string threaddownload_downloadingfilefailed {
            get {
                return ResourceManager.GetString("threaddownload.downloadingfilefailed", resourceCulture);
            }
        }
        
        internal static string threaddownload_downloadingfilefinished {
            get {
                return ResourceManager.GetString("threaddownload.downloadingfilefinished", resourceCulture);
            }
        }
        
        internal static string threaddownload_downloadingfilestopped {
            get {
                return ResourceManager.GetString("threaddownload.downloadingfilestopped", resourceCulture);
            }
        }
    }
}
