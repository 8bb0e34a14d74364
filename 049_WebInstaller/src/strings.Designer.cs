namespace WebInstaller {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WebInstaller.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string install_creatingvirtdirfailed {
            get {
                return ResourceManager.GetString("install.creatingvirtdirfailed", resourceCulture);
            }
        }
        
        internal static string install_deletingpreviousvirtdirfailed {
            get {
                return ResourceManager.GetString("install.deletingpreviousvirtdirfailed", resourceCulture);
            }
        }
        
        internal static string install_deletingpreviousvirtdirsetdelete {
            get {
                return ResourceManager.GetString("install.deletingpreviousvirtdirsetdelete", resourceCulture);
            }
        }
        
        internal static string install_net35required {
            get {
                return ResourceManager.GetString("install.net35required", resourceCulture);
            }
        }
        
        internal static string install_net40required {
            get {
                return ResourceManager.GetString("install.net40required", resourceCulture);
            }
        }
        
        internal static string install_removingfilesfromtargetdir {
            get {
                return ResourceManager.GetString("install.removingfilesfromtargetdir", resourceCulture);
            }
        }
        
        internal static string install_targetdircantbedeleted {
            get {
                return ResourceManager.GetString("install.targetdircantbedeleted", resourceCulture);
            }
        }
        
        internal static string install_testdbconnectionfailed {
            get {
                return ResourceManager.GetString("install.testdbconnectionfailed", resourceCulture);
            }
        }
        
        internal static string install_testdbexistsetdelete {
            get {
                return ResourceManager.GetString("install.testdbexistsetdelete", resourceCulture);
            }
        }
        
        internal static string install_testdbserverconnectionfailed {
            get {
                return ResourceManager.GetString("install.testdbserverconnectionfailed", resourceCulture);
            }
        }
        
        internal static string install_unabledtomodifynonexistingdb {
            get {
                return ResourceManager.GetString("install.unabledtomodifynonexistingdb", resourceCulture);
            }
        }
        
        internal static string install_virtdircreated {
            get {
                return ResourceManager.GetString("install.virtdircreated", resourceCulture);
            }
        }
        
        internal static string installer_cancelled {
            get {
                return ResourceManager.GetString("installer.cancelled", resourceCulture);
            }
        }
        
        internal static string installer_configforasp2 {
            get {
                return ResourceManager.GetString("installer.configforasp2", resourceCulture);
            }
        }
        
        internal static string installer_conversionfinished {
            get {
                return ResourceManager.GetString("installer.conversionfinished", resourceCulture);
            }
        }
        
        internal static string installer_convertingtowebproject {
            get {
                return ResourceManager.GetString("installer.convertingtowebproject", resourceCulture);
            }
        }
        
        internal static string installer_copyingfiles {
            get {
                return ResourceManager.GetString("installer.copyingfiles", resourceCulture);
            }
        }
        
        internal static string installer_copyingfilesdone {
            get {
                return ResourceManager.GetString("installer.copyingfilesdone", resourceCulture);
            }
        }
        
        internal static string installer_copyingfilesfailed {
            get {
                return ResourceManager.GetString("installer.copyingfilesfailed", resourceCulture);
            }
        }
        
        internal static string installer_copyingfilesfinished {
            get {
                return ResourceManager.GetString("installer.copyingfilesfinished", resourceCulture);
            }
        }
        
        internal static string installer_copyingmediafiles {
            get {
                return ResourceManager.GetString("installer.copyingmediafiles", resourceCulture);
            }
        }
        
        internal static string installer_copyingmediafilesdone {
            get {
                return ResourceManager.GetString("installer.copyingmediafilesdone", resourceCulture);
            }
        }
        
        internal static string installer_corruptedfile {
            get {
                return ResourceManager.GetString("installer.corruptedfile", resourceCulture);
            }
        }
        
        internal static string installer_createvirtualdir {
            get {
                return ResourceManager.GetString("installer.createvirtualdir", resourceCulture);
            }
        }
        
        internal static string installer_creatingdb {
            get {
                return ResourceManager.GetString("installer.creatingdb", resourceCulture);
            }
        }
        
        internal static string installer_creatingdbobjects {
            get {
                return ResourceManager.GetString("installer.creatingdbobjects", resourceCulture);
            }
        }
        
        internal static string installer_dbalreadyexist {
            get {
                return ResourceManager.GetString("installer.dbalreadyexist", resourceCulture);
            }
        }
        
        internal static string installer_dbcreated {
            get {
                return ResourceManager.GetString("installer.dbcreated", resourceCulture);
            }
        }
        
        internal static string installer_dbobjectscreated {
            get {
                return ResourceManager.GetString("installer.dbobjectscreated", resourceCulture);
            }
        }
        
        internal static string installer_dbobjectscreationfailed {
            get {
                return ResourceManager.GetString("installer.dbobjectscreationfailed", resourceCulture);
            }
        }
        
        internal static string installer_dbobjectsfailedduringcreation {
            get {
                return ResourceManager.GetString("installer.dbobjectsfailedduringcreation", resourceCulture);
            }
        }
        
        internal static string installer_dllversionsdidnotmatch {
            get {
                return ResourceManager.GetString("installer.dllversionsdidnotmatch", resourceCulture);
            }
        }
        
        internal static string installer_done {
            get {
                return ResourceManager.GetString("installer.done", resourceCulture);
            }
        }
        
        internal static string installer_doneminorerrors {
            get {
                return ResourceManager.GetString("installer.doneminorerrors", resourceCulture);
            }
        }
        
        internal static string installer_donesuccessfully {
            get {
                return ResourceManager.GetString("installer.donesuccessfully", resourceCulture);
            }
        }
        
        internal static string installer_error {
            get {
                return ResourceManager.GetString("installer.error", resourceCulture);
            }
        }
        
        internal static string installer_errorassignvirtualdir {
            get {
                return ResourceManager.GetString("installer.errorassignvirtualdir", resourceCulture);
            }
        }
        
        internal static string installer_errorassignvirtualdircaption {
            get {
                return ResourceManager.GetString("installer.errorassignvirtualdircaption", resourceCulture);
            }
        }
        
        internal static string installer_errorconnectionreconnect {
            get {
                return ResourceManager.GetString("installer.errorconnectionreconnect", resourceCulture);
            }
        }
        
        internal static string installer_errorconnectionreconnectcaption {
            get {
                return ResourceManager.GetString("installer.errorconnectionreconnectcaption", resourceCulture);
            }
        }
        
        internal static string installer_errorcreatingdir {
            get {
                return ResourceManager.GetString("installer.errorcreatingdir", resourceCulture);
            }
        }
        
        internal static string installer_errordeletingdir {
            get {
                return ResourceManager.GetString("installer.errordeletingdir", resourceCulture);
            }
        }
        
        internal static string installer_errorfileassociation {
            get {
                return ResourceManager.GetString("installer.errorfileassociation", resourceCulture);
            }
        }
        
        internal static string installer_errornotsupportedftptype {
            get {
                return ResourceManager.GetString("installer.errornotsupportedftptype", resourceCulture);
            }
        }
        
        internal static string installer_errorreadingdir {
            get {
                return ResourceManager.GetString("installer.errorreadingdir", resourceCulture);
            }
        }
        
        internal static string installer_errorregisteraspnet {
            get {
                return ResourceManager.GetString("installer.errorregisteraspnet", resourceCulture);
            }
        }
        
        internal static string installer_errorregisteraspnetcaption {
            get {
                return ResourceManager.GetString("installer.errorregisteraspnetcaption", resourceCulture);
            }
        }
        
        internal static string installer_errortutorialfile {
            get {
                return ResourceManager.GetString("installer.errortutorialfile", resourceCulture);
            }
        }
        
        internal static string installer_errortutorialfilecaption {
            get {
                return ResourceManager.GetString("installer.errortutorialfilecaption", resourceCulture);
            }
        }
        
        internal static string installer_failed {
            get {
                return ResourceManager.GetString("installer.failed", resourceCulture);
            }
        }
        
        internal static string installer_failedinstallservices {
            get {
                return ResourceManager.GetString("installer.failedinstallservices", resourceCulture);
            }
        }
        
        internal static string installer_failedregisterappname {
            get {
                return ResourceManager.GetString("installer.failedregisterappname", resourceCulture);
            }
        }
        
        internal static string installer_failedregisterhealthmonitoring {
            get {
                return ResourceManager.GetString("installer.failedregisterhealthmonitoring", resourceCulture);
            }
        }
        
        internal static string installer_failedtodeletedb {
            get {
                return ResourceManager.GetString("installer.failedtodeletedb", resourceCulture);
            }
        }
        
        internal static string installer_faileduninstallservices {
            get {
                return ResourceManager.GetString("installer.faileduninstallservices", resourceCulture);
            }
        }
        
        internal static string installer_failedunregisterhealthmonitoring {
            get {
                return ResourceManager.GetString("installer.failedunregisterhealthmonitoring", resourceCulture);
            }
        }
        
        internal static string installer_importingsite {
            get {
                return ResourceManager.GetString("installer.importingsite", resourceCulture);
            }
        }
        
        internal static string installer_importingsitefinished {
            get {
                return ResourceManager.GetString("installer.importingsitefinished", resourceCulture);
            }
        }
        
        internal static string installer_installingwinservices {
            get {
                return ResourceManager.GetString("installer.installingwinservices", resourceCulture);
            }
        }
        
        internal static string installer_installwinservices {
            get {
                return ResourceManager.GetString("installer.installwinservices", resourceCulture);
            }
        }
        
        internal static string installer_listofextensionlog {
            get {
                return ResourceManager.GetString("installer.listofextensionlog", resourceCulture);
            }
        }
        
        internal static string installer_logcopydirectory {
            get {
                return ResourceManager.GetString("installer.logcopydirectory", resourceCulture);
            }
        }
        
        internal static string installer_logcopyfile {
            get {
                return ResourceManager.GetString("installer.logcopyfile", resourceCulture);
            }
        }
        
        internal static string installer_logdeletedirectory {
            get {
                return ResourceManager.GetString("installer.logdeletedirectory", resourceCulture);
            }
        }
        
        internal static string installer_logdeletefile {
            get {
                return ResourceManager.GetString("installer.logdeletefile", resourceCulture);
            }
        }
        
        internal static string installer_logerrorcopyfileftp {
            get {
                return ResourceManager.GetString("installer.logerrorcopyfileftp", resourceCulture);
            }
        }
        
        internal static string installer_modifyingmainproject {
            get {
                return ResourceManager.GetString("installer.modifyingmainproject", resourceCulture);
            }
        }
        
        internal static string installer_modifyingmainprojectfinished {
            get {
                return ResourceManager.GetString("installer.modifyingmainprojectfinished", resourceCulture);
            }
        }
        
        internal static string installer_originalmessage {
            get {
                return ResourceManager.GetString("installer.originalmessage", resourceCulture);
            }
        }
        
        internal static string installer_preparing {
            get {
                return ResourceManager.GetString("installer.preparing", resourceCulture);
            }
        }
        
        internal static string installer_registerappname {
            get {
                return ResourceManager.GetString("installer.registerappname", resourceCulture);
            }
        }
        
        internal static string installer_registeraspextension {
            get {
                return ResourceManager.GetString("installer.registeraspextension", resourceCulture);
            }
        }
        
        internal static string installer_registeraspextensioncaption {
            get {
                return ResourceManager.GetString("installer.registeraspextensioncaption", resourceCulture);
            }
        }
        
        internal static string installer_registeraspextensionlog {
            get {
                return ResourceManager.GetString("installer.registeraspextensionlog", resourceCulture);
            }
        }
        
        internal static string installer_registeraspnet {
            get {
                return ResourceManager.GetString("installer.registeraspnet", resourceCulture);
            }
        }
        
        internal static string installer_registerhealthmonitoring {
            get {
                return ResourceManager.GetString("installer.registerhealthmonitoring", resourceCulture);
            }
        }
        
        internal static string installer_registeringappname {
            get {
                return ResourceManager.GetString("installer.registeringappname", resourceCulture);
            }
        }
        
        internal static string installer_registeringhealthmonitoring {
            get {
                return ResourceManager.GetString("installer.registeringhealthmonitoring", resourceCulture);
            }
        }
        
        internal static string installer_registeringtokim {
            get {
                return ResourceManager.GetString("installer.registeringtokim", resourceCulture);
            }
        }
        
        internal static string installer_registeringtokimfailed {
            get {
                return ResourceManager.GetString("installer.registeringtokimfailed", resourceCulture);
            }
        }
        
        internal static string installer_registeringtokimfinished {
            get {
                return ResourceManager.GetString("installer.registeringtokimfinished", resourceCulture);
            }
        }
        
        internal static string installer_removingfiles {
            get {
                return ResourceManager.GetString("installer.removingfiles", resourceCulture);
            }
        }
        
        internal static string installer_sitealreadyexists {
            get {
                return ResourceManager.GetString("installer.sitealreadyexists", resourceCulture);
            }
        }
        
        internal static string installer_sourcedirdoesnotexist {
            get {
                return ResourceManager.GetString("installer.sourcedirdoesnotexist", resourceCulture);
            }
        }
        
        internal static string installer_unexpectederrorduringdbinstallation {
            get {
                return ResourceManager.GetString("installer.unexpectederrorduringdbinstallation", resourceCulture);
            }
        }
        
        internal static string installer_unhandledexceptionoccured {
            get {
                return ResourceManager.GetString("installer.unhandledexceptionoccured", resourceCulture);
            }
        }
        
        internal static string installer_uninstallingwinservices {
            get {
                return ResourceManager.GetString("installer.uninstallingwinservices", resourceCulture);
            }
        }
        
        internal static string installer_uninstallwinservices {
            get {
                return ResourceManager.GetString("installer.uninstallwinservices", resourceCulture);
            }
        }
        
        internal static string installer_unregisterhealthmonitoring {
            get {
                return ResourceManager.GetString("installer.unregisterhealthmonitoring", resourceCulture);
            }
        }
        
        internal static string installer_unregisteringhealthmonitoring {
            get {
                return ResourceManager.GetString("installer.unregisteringhealthmonitoring", resourceCulture);
            }
        }
        
        internal static string installer_warningassignvirtualdircaption {
            get {
                return ResourceManager.GetString("installer.warningassignvirtualdircaption", resourceCulture);
            }
        }
        
        internal static string installer_webtemplatenotfound {
            get {
                return ResourceManager.GetString("installer.webtemplatenotfound", resourceCulture);
            }
        }
        
        internal static string installer_writingconnectionstringtowebconfig {
            get {
                return ResourceManager.GetString("installer.writingconnectionstringtowebconfig", resourceCulture);
            }
        }
        
        internal static string installer_writingconnectionstringtowebconfigfailed {
            get {
                return ResourceManager.GetString("installer.writingconnectionstringtowebconfigfailed", resourceCulture);
            }
        }
        
        internal static string isntaller_datacreationfailed {
            get {
                return ResourceManager.GetString("isntaller.datacreationfailed", resourceCulture);
            }
        }
        
        internal static string main_btnback {
            get {
                return ResourceManager.GetString("main.btnback", resourceCulture);
            }
        }
        
        internal static string main_btncancel {
            get {
                return ResourceManager.GetString("main.btncancel", resourceCulture);
            }
        }
        
        internal static string main_btnclose {
            get {
                return ResourceManager.GetString("main.btnclose", resourceCulture);
            }
        }
        
        internal static string main_btnnext {
            get {
                return ResourceManager.GetString("main.btnnext", resourceCulture);
            }
        }
        
        internal static string main_communitymodulesdependency {
            get {
                return ResourceManager.GetString("main.communitymodulesdependency", resourceCulture);
            }
        }
        
        internal static string main_confirmclose {
            get {
                return ResourceManager.GetString("main.confirmclose", resourceCulture);
            }
        }
        
        internal static string main_confirmclose_caption {
            get {
                return ResourceManager.GetString("main.confirmclose.caption", resourceCulture);
            }
        }
        
        internal static string main_errormessage {
            get {
                return ResourceManager.GetString("main.errormessage", resourceCulture);
            }
        }
        
        internal static string main_finish {
            get {
                return ResourceManager.GetString("main.finish", resourceCulture);
            }
        }
        
        internal static string main_malformedxml {
            get {
                return ResourceManager.GetString("main.malformedxml", resourceCulture);
            }
        }
        
        internal static string main_onlinemarketingmodulesdependency {
            get {
                return ResourceManager.GetString("main.onlinemarketingmodulesdependency", resourceCulture);
            }
        }
        
        internal static string main_validationdictionariesfailed {
            get {
                return ResourceManager.GetString("main.validationdictionariesfailed", resourceCulture);
            }
        }
        
        internal static string main_validationmodulesfailed {
            get {
                return ResourceManager.GetString("main.validationmodulesfailed", resourceCulture);
            }
        }
        
        internal static string main_validationuiculturesfailed {
            get {
                return ResourceManager.GetString("main.validationuiculturesfailed", resourceCulture);
            }
        }
        
        internal static string main_validationwebsitefailed {
            get {
                return ResourceManager.GetString("main.validationwebsitefailed", resourceCulture);
            }
        }
        
        internal static string main_validationwebtemplatesfailed {
            get {
                return ResourceManager.GetString("main.validationwebtemplatesfailed", resourceCulture);
            }
        }
        
        internal static string main_windowcaption {
            get {
                return ResourceManager.GetString("main.windowcaption", resourceCulture);
            }
        }
        
        internal static string main_xmlfilemissing {
            get {
                return ResourceManager.GetString("main.xmlfilemissing", resourceCulture);
            }
        }
        
        internal static string mess_error {
            get {
                return ResourceManager.GetString("mess.error", resourceCulture);
            }
        }
        
        internal static string mess_warning {
            get {
                return ResourceManager.GetString("mess.warning", resourceCulture);
            }
        }
        
        internal static string resource_ui_cs_cz {
            get {
                return ResourceManager.GetString("resource.ui_cs-cz", resourceCulture);
            }
        }
        
        internal static string resource_ui_de_de {
            get {
                return ResourceManager.GetString("resource.ui_de-de", resourceCulture);
            }
        }
        
        internal static string resource_ui_el_gr {
            get {
                return ResourceManager.GetString("resource.ui_el-gr", resourceCulture);
            }
        }
        
        internal static string resource_ui_es_es {
            get {
                return ResourceManager.GetString("resource.ui_es-es", resourceCulture);
            }
        }
        
        internal static string resource_ui_fr_fr {
            get {
                return ResourceManager.GetString("resource.ui_fr-fr", resourceCulture);
            }
        }
        
        internal static string resource_ui_hr_hr {
            get {
                return ResourceManager.GetString("resource.ui_hr-hr", resourceCulture);
            }
        }
        
        internal static string resource_ui_it_it {
            get {
                return ResourceManager.GetString("resource.ui_it-it", resourceCulture);
            }
        }
        
        internal static string resource_ui_nl_nl {
            get {
                return ResourceManager.GetString("resource.ui_nl-nl", resourceCulture);
            }
        }
        
        internal static string resource_ui_pl_pl {
            get {
                return ResourceManager.GetString("resource.ui_pl-pl", resourceCulture);
            }
        }
        
        internal static string resource_ui_sk_sk {
            get {
                return ResourceManager.GetString("resource.ui_sk-sk", resourceCulture);
            }
        }
        
        internal static string spell_spell_cs_cz {
            get {
                return ResourceManager.GetString("spell.spell_cs-cz", resourceCulture);
            }
        }
        
        internal static string spell_spell_de_de {
            get {
                return ResourceManager.GetString("spell.spell_de-de", resourceCulture);
            }
        }
        
        internal static string spell_spell_en_au {
            get {
                return ResourceManager.GetString("spell.spell_en-au", resourceCulture);
            }
        }
        
        internal static string spell_spell_en_ca {
            get {
                return ResourceManager.GetString("spell.spell_en-ca", resourceCulture);
            }
        }
        
        internal static string spell_spell_es_es {
            get {
                return ResourceManager.GetString("spell.spell_es-es", resourceCulture);
            }
        }
        
        internal static string spell_spell_fr_fr {
            get {
                return ResourceManager.GetString("spell.spell_fr-fr", resourceCulture);
            }
        }
        
        internal static string spell_spell_it_it {
            get {
                return ResourceManager.GetString("spell.spell_it-it", resourceCulture);
            }
        }
        
        internal static string spell_spell_nl_nl {
            get {
                return ResourceManager.GetString("spell.spell_nl-nl", resourceCulture);
            }
        }
        
        internal static string stepcopyfiles_description {
            get {
                return ResourceManager.GetString("stepcopyfiles.description", resourceCulture);
            }
        }
        
        internal static string stepcopyfiles_label {
            get {
                return ResourceManager.GetString("stepcopyfiles.label", resourceCulture);
            }
        }
        
        internal static string stepcopyfiles_lblinfo {
            get {
                return ResourceManager.GetString("stepcopyfiles.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepcopyfiles_lblinfomodify {
            get {
                return ResourceManager.GetString("stepcopyfiles.lblinfomodify", resourceCulture);
            }
        }
        
        internal static string stepfinish_label {
            get {
                return ResourceManager.GetString("stepfinish.label", resourceCulture);
            }
        }
        
        internal static string stepfinish_lblinfo {
            get {
                return ResourceManager.GetString("stepfinish.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepfinish_lblinfomodify {
            get {
                return ResourceManager.GetString("stepfinish.lblinfomodify", resourceCulture);
            }
        }
        
        internal static string stepfinish_lblinforemote {
            get {
                return ResourceManager.GetString("stepfinish.lblinforemote", resourceCulture);
            }
        }
        
        internal static string stepfinish_lblnote {
            get {
                return ResourceManager.GetString("stepfinish.lblnote", resourceCulture);
            }
        }
        
        internal static string stepfinish_lnkazureguide {
            get {
                return ResourceManager.GetString("stepfinish.lnkazureguide", resourceCulture);
            }
        }
        
        internal static string stepfinish_lnktutorial {
            get {
                return ResourceManager.GetString("stepfinish.lnktutorial", resourceCulture);
            }
        }
        
        internal static string stepfinish_lnkwebsite {
            get {
                return ResourceManager.GetString("stepfinish.lnkwebsite", resourceCulture);
            }
        }
        
        internal static string stepfinish_lnkwebsiteazure {
            get {
                return ResourceManager.GetString("stepfinish.lnkwebsiteazure", resourceCulture);
            }
        }
        
        internal static string stepfinish_lnkwebsiteremote {
            get {
                return ResourceManager.GetString("stepfinish.lnkwebsiteremote", resourceCulture);
            }
        }
        
        internal static string stepfinish_w3servicenotrunning {
            get {
                return ResourceManager.GetString("stepfinish.w3servicenotrunning", resourceCulture);
            }
        }
        
        internal static string stepfinish_w3servicestatusunknown {
            get {
                return ResourceManager.GetString("stepfinish.w3servicestatusunknown", resourceCulture);
            }
        }
        
        internal static string stepftpfolder_description {
            get {
                return ResourceManager.GetString("stepftpfolder.description", resourceCulture);
            }
        }
        
        internal static string stepftpfolder_errorcreatefolder {
            get {
                return ResourceManager.GetString("stepftpfolder.errorcreatefolder", resourceCulture);
            }
        }
        
        internal static string stepftpfolder_errordeletefolder {
            get {
                return ResourceManager.GetString("stepftpfolder.errordeletefolder", resourceCulture);
            }
        }
        
        internal static string stepftpfolder_erroremptyfoldername {
            get {
                return ResourceManager.GetString("stepftpfolder.erroremptyfoldername", resourceCulture);
            }
        }
        
        internal static string stepftpfolder_lblinfo {
            get {
                return ResourceManager.GetString("stepftpfolder.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepftpfolder_questiondeletefolder {
            get {
                return ResourceManager.GetString("stepftpfolder.questiondeletefolder", resourceCulture);
            }
        }
        
        internal static string stepftplogon_description {
            get {
                return ResourceManager.GetString("stepftplogon.description", resourceCulture);
            }
        }
        
        internal static string stepftplogon_lblinfo {
            get {
                return ResourceManager.GetString("stepftplogon.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepftplogon_lblpassword {
            get {
                return ResourceManager.GetString("stepftplogon.lblpassword", resourceCulture);
            }
        }
        
        internal static string stepftplogon_lblport {
            get {
                return ResourceManager.GetString("stepftplogon.lblport", resourceCulture);
            }
        }
        
        internal static string stepftplogon_lblserver {
            get {
                return ResourceManager.GetString("stepftplogon.lblserver", resourceCulture);
            }
        }
        
        internal static string stepftplogon_lblusername {
            get {
                return ResourceManager.GetString("stepftplogon.lblusername", resourceCulture);
            }
        }
        
        internal static string stepiis_apppoolclassic {
            get {
                return ResourceManager.GetString("stepiis.apppoolclassic", resourceCulture);
            }
        }
        
        internal static string stepiis_apppoolintegrated {
            get {
                return ResourceManager.GetString("stepiis.apppoolintegrated", resourceCulture);
            }
        }
        
        internal static string stepiis_btnbrowse {
            get {
                return ResourceManager.GetString("stepiis.btnbrowse", resourceCulture);
            }
        }
        
        internal static string stepiis_chckroot {
            get {
                return ResourceManager.GetString("stepiis.chckroot", resourceCulture);
            }
        }
        
        internal static string stepiis_createdirectory {
            get {
                return ResourceManager.GetString("stepiis.createdirectory", resourceCulture);
            }
        }
        
        internal static string stepiis_description {
            get {
                return ResourceManager.GetString("stepiis.description", resourceCulture);
            }
        }
        
        internal static string stepiis_errorcreatedirectory {
            get {
                return ResourceManager.GetString("stepiis.errorcreatedirectory", resourceCulture);
            }
        }
        
        internal static string stepiis_errorloadsites {
            get {
                return ResourceManager.GetString("stepiis.errorloadsites", resourceCulture);
            }
        }
        
        internal static string stepiis_errormissingfolder {
            get {
                return ResourceManager.GetString("stepiis.errormissingfolder", resourceCulture);
            }
        }
        
        internal static string stepiis_errormissingsite {
            get {
                return ResourceManager.GetString("stepiis.errormissingsite", resourceCulture);
            }
        }
        
        internal static string stepiis_errorrootappmode {
            get {
                return ResourceManager.GetString("stepiis.errorrootappmode", resourceCulture);
            }
        }
        
        internal static string stepiis_folderbrowsedescription {
            get {
                return ResourceManager.GetString("stepiis.folderbrowsedescription", resourceCulture);
            }
        }
        
        internal static string stepiis_iis6 {
            get {
                return ResourceManager.GetString("stepiis.iis6", resourceCulture);
            }
        }
        
        internal static string stepiis_iis7 {
            get {
                return ResourceManager.GetString("stepiis.iis7", resourceCulture);
            }
        }
        
        internal static string stepiis_label {
            get {
                return ResourceManager.GetString("stepiis.label", resourceCulture);
            }
        }
        
        internal static string stepiis_lblapppool {
            get {
                return ResourceManager.GetString("stepiis.lblapppool", resourceCulture);
            }
        }
        
        internal static string stepiis_lblfolder {
            get {
                return ResourceManager.GetString("stepiis.lblfolder", resourceCulture);
            }
        }
        
        internal static string stepiis_lblinfo {
            get {
                return ResourceManager.GetString("stepiis.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepiis_lblwebsite {
            get {
                return ResourceManager.GetString("stepiis.lblwebsite", resourceCulture);
            }
        }
        
        internal static string stepiis_loadingwebsites {
            get {
                return ResourceManager.GetString("stepiis.loadingwebsites", resourceCulture);
            }
        }
        
        internal static string stepiis_nositesavailable {
            get {
                return ResourceManager.GetString("stepiis.nositesavailable", resourceCulture);
            }
        }
        
        internal static string stepiis_note {
            get {
                return ResourceManager.GetString("stepiis.note", resourceCulture);
            }
        }
        
        internal static string stepiis_overwritedirectory {
            get {
                return ResourceManager.GetString("stepiis.overwritedirectory", resourceCulture);
            }
        }
        
        internal static string stepiis_selectedsitenotfound {
            get {
                return ResourceManager.GetString("stepiis.selectedsitenotfound", resourceCulture);
            }
        }
        
        internal static string stepiisconfirm_btncancel {
            get {
                return ResourceManager.GetString("stepiisconfirm.btncancel", resourceCulture);
            }
        }
        
        internal static string stepiisconfirm_btnok {
            get {
                return ResourceManager.GetString("stepiisconfirm.btnok", resourceCulture);
            }
        }
        
        internal static string stepiisconfirm_lblchanges {
            get {
                return ResourceManager.GetString("stepiisconfirm.lblchanges", resourceCulture);
            }
        }
        
        internal static string stepiisconfirm_lbldescription {
            get {
                return ResourceManager.GetString("stepiisconfirm.lbldescription", resourceCulture);
            }
        }
        
        internal static string stepiisconfirm_lblquestion {
            get {
                return ResourceManager.GetString("stepiisconfirm.lblquestion", resourceCulture);
            }
        }
        
        internal static string stepiisconfirm_title {
            get {
                return ResourceManager.GetString("stepiisconfirm.title", resourceCulture);
            }
        }
        
        internal static string stepinstalltype_custominstallation {
            get {
                return ResourceManager.GetString("stepinstalltype.custominstallation", resourceCulture);
            }
        }
        
        internal static string stepinstalltype_fullinstallation {
            get {
                return ResourceManager.GetString("stepinstalltype.fullinstallation", resourceCulture);
            }
        }
        
        internal static string stepinstalltype_healthmonitoring {
            get {
                return ResourceManager.GetString("stepinstalltype.healthmonitoring", resourceCulture);
            }
        }
        
        internal static string stepinstalltype_label {
            get {
                return ResourceManager.GetString("stepinstalltype.label", resourceCulture);
            }
        }
        
        internal static string stepinstalltype_selectinsttype {
            get {
                return ResourceManager.GetString("stepinstalltype.selectinsttype", resourceCulture);
            }
        }
        
        internal static string stepinstalltype_windowsservices {
            get {
                return ResourceManager.GetString("stepinstalltype.windowsservices", resourceCulture);
            }
        }
        
        internal static string stepintro_lblmainheader {
            get {
                return ResourceManager.GetString("stepintro.lblmainheader", resourceCulture);
            }
        }
        
        internal static string stepintro_lblsubheader {
            get {
                return ResourceManager.GetString("stepintro.lblsubheader", resourceCulture);
            }
        }
        
        internal static string stepintro_lblversion {
            get {
                return ResourceManager.GetString("stepintro.lblversion", resourceCulture);
            }
        }
        
        internal static string steplocation_description {
            get {
                return ResourceManager.GetString("steplocation.description", resourceCulture);
            }
        }
        
        internal static string steplocation_label {
            get {
                return ResourceManager.GetString("steplocation.label", resourceCulture);
            }
        }
        
        internal static string steplocation_lblinfo {
            get {
                return ResourceManager.GetString("steplocation.lblinfo", resourceCulture);
            }
        }
        
        internal static string steplocation_radftp {
            get {
                return ResourceManager.GetString("steplocation.radftp", resourceCulture);
            }
        }
        
        internal static string steplocation_radlocaliis {
            get {
                return ResourceManager.GetString("steplocation.radlocaliis", resourceCulture);
            }
        }
        
        internal static string steplocation_radmodify {
            get {
                return ResourceManager.GetString("steplocation.radmodify", resourceCulture);
            }
        }
        
        internal static string steplocation_radremoteserver {
            get {
                return ResourceManager.GetString("steplocation.radremoteserver", resourceCulture);
            }
        }
        
        internal static string steplocation_radvisualstudio {
            get {
                return ResourceManager.GetString("steplocation.radvisualstudio", resourceCulture);
            }
        }
        
        internal static string steplocation_radvisualstudio2008 {
            get {
                return ResourceManager.GetString("steplocation.radvisualstudio2008", resourceCulture);
            }
        }
        
        internal static string steplocation_radvisualstudio2010 {
            get {
                return ResourceManager.GetString("steplocation.radvisualstudio2010", resourceCulture);
            }
        }
        
        internal static string stepmodify_deselectall {
            get {
                return ResourceManager.GetString("stepmodify.deselectall", resourceCulture);
            }
        }
        
        internal static string stepmodify_donotovervriteprevious {
            get {
                return ResourceManager.GetString("stepmodify.donotovervriteprevious", resourceCulture);
            }
        }
        
        internal static string stepmodify_label {
            get {
                return ResourceManager.GetString("stepmodify.label", resourceCulture);
            }
        }
        
        internal static string stepmodify_overwrite {
            get {
                return ResourceManager.GetString("stepmodify.overwrite", resourceCulture);
            }
        }
        
        internal static string stepmodify_overwriteconfirmation {
            get {
                return ResourceManager.GetString("stepmodify.overwriteconfirmation", resourceCulture);
            }
        }
        
        internal static string stepmodify_selectall {
            get {
                return ResourceManager.GetString("stepmodify.selectall", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_btnbrowse {
            get {
                return ResourceManager.GetString("stepmodifyfolder.btnbrowse", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_changingtypeofprojectisnotsupported {
            get {
                return ResourceManager.GetString("stepmodifyfolder.changingtypeofprojectisnotsupported", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_directorynotexist {
            get {
                return ResourceManager.GetString("stepmodifyfolder.directorynotexist", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_emptydirectory {
            get {
                return ResourceManager.GetString("stepmodifyfolder.emptydirectory", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_folderbrowsedescription {
            get {
                return ResourceManager.GetString("stepmodifyfolder.folderbrowsedescription", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_label {
            get {
                return ResourceManager.GetString("stepmodifyfolder.label", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_lblfolder {
            get {
                return ResourceManager.GetString("stepmodifyfolder.lblfolder", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_lblinfo {
            get {
                return ResourceManager.GetString("stepmodifyfolder.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepmodifyfolder_notkenticoorwrongversion {
            get {
                return ResourceManager.GetString("stepmodifyfolder.notkenticoorwrongversion", resourceCulture);
            }
        }
        
        internal static string stepremote_btnbrowse {
            get {
                return ResourceManager.GetString("stepremote.btnbrowse", resourceCulture);
            }
        }
        
        internal static string stepremote_createdirectory {
            get {
                return ResourceManager.GetString("stepremote.createdirectory", resourceCulture);
            }
        }
        
        internal static string stepremote_description {
            get {
                return ResourceManager.GetString("stepremote.description", resourceCulture);
            }
        }
        
        internal static string stepremote_folderbrowsedescription {
            get {
                return ResourceManager.GetString("stepremote.folderbrowsedescription", resourceCulture);
            }
        }
        
        internal static string stepremote_label {
            get {
                return ResourceManager.GetString("stepremote.label", resourceCulture);
            }
        }
        
        internal static string stepremote_lblapppool {
            get {
                return ResourceManager.GetString("stepremote.lblapppool", resourceCulture);
            }
        }
        
        internal static string stepremote_lblfolder {
            get {
                return ResourceManager.GetString("stepremote.lblfolder", resourceCulture);
            }
        }
        
        internal static string stepremote_lbliisversion {
            get {
                return ResourceManager.GetString("stepremote.lbliisversion", resourceCulture);
            }
        }
        
        internal static string stepremote_lblinfo {
            get {
                return ResourceManager.GetString("stepremote.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepremote_overwritedirectory {
            get {
                return ResourceManager.GetString("stepremote.overwritedirectory", resourceCulture);
            }
        }
        
        internal static string steps_errorfinish {
            get {
                return ResourceManager.GetString("steps.errorfinish", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_abtest {
            get {
                return ResourceManager.GetString("stepselectcomponents.abtest", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_apiexamples {
            get {
                return ResourceManager.GetString("stepselectcomponents.apiexamples", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_biz {
            get {
                return ResourceManager.GetString("stepselectcomponents.biz", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_blog {
            get {
                return ResourceManager.GetString("stepselectcomponents.blog", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_board {
            get {
                return ResourceManager.GetString("stepselectcomponents.board", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_book {
            get {
                return ResourceManager.GetString("stepselectcomponents.book", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_comm {
            get {
                return ResourceManager.GetString("stepselectcomponents.comm", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_contexthelp {
            get {
                return ResourceManager.GetString("stepselectcomponents.contexthelp", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_controlsexamples {
            get {
                return ResourceManager.GetString("stepselectcomponents.controlsexamples", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_dbsscripts {
            get {
                return ResourceManager.GetString("stepselectcomponents.dbsscripts", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_departments {
            get {
                return ResourceManager.GetString("stepselectcomponents.departments", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_deselectall {
            get {
                return ResourceManager.GetString("stepselectcomponents.deselectall", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_ecom {
            get {
                return ResourceManager.GetString("stepselectcomponents.ecom", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_enen {
            get {
                return ResourceManager.GetString("stepselectcomponents.enen", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_examples {
            get {
                return ResourceManager.GetString("stepselectcomponents.examples", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_forum {
            get {
                return ResourceManager.GetString("stepselectcomponents.forum", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_friends {
            get {
                return ResourceManager.GetString("stepselectcomponents.friends", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_groups {
            get {
                return ResourceManager.GetString("stepselectcomponents.groups", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_kenticocms {
            get {
                return ResourceManager.GetString("stepselectcomponents.kenticocms", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_label {
            get {
                return ResourceManager.GetString("stepselectcomponents.label", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_media {
            get {
                return ResourceManager.GetString("stepselectcomponents.media", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_mess {
            get {
                return ResourceManager.GetString("stepselectcomponents.mess", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_modules {
            get {
                return ResourceManager.GetString("stepselectcomponents.modules", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_mvttest {
            get {
                return ResourceManager.GetString("stepselectcomponents.mvttest", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_news {
            get {
                return ResourceManager.GetString("stepselectcomponents.news", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_notf {
            get {
                return ResourceManager.GetString("stepselectcomponents.notf", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_online {
            get {
                return ResourceManager.GetString("stepselectcomponents.online", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_pm {
            get {
                return ResourceManager.GetString("stepselectcomponents.pm", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_poll {
            get {
                return ResourceManager.GetString("stepselectcomponents.poll", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_rep {
            get {
                return ResourceManager.GetString("stepselectcomponents.rep", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_selectall {
            get {
                return ResourceManager.GetString("stepselectcomponents.selectall", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_selectcomponents {
            get {
                return ResourceManager.GetString("stepselectcomponents.selectcomponents", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_sengb {
            get {
                return ResourceManager.GetString("stepselectcomponents.sengb", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_share {
            get {
                return ResourceManager.GetString("stepselectcomponents.share", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_spelldict {
            get {
                return ResourceManager.GetString("stepselectcomponents.spelldict", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_stag {
            get {
                return ResourceManager.GetString("stepselectcomponents.stag", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_uicult {
            get {
                return ResourceManager.GetString("stepselectcomponents.uicult", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_webdav {
            get {
                return ResourceManager.GetString("stepselectcomponents.webdav", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_webtemplates {
            get {
                return ResourceManager.GetString("stepselectcomponents.webtemplates", resourceCulture);
            }
        }
        
        internal static string stepselectcomponents_windowsservices {
            get {
                return ResourceManager.GetString("stepselectcomponents.windowsservices", resourceCulture);
            }
        }
        
        internal static string stepstudio_btnbrowse {
            get {
                return ResourceManager.GetString("stepstudio.btnbrowse", resourceCulture);
            }
        }
        
        internal static string stepstudio_createdirectory {
            get {
                return ResourceManager.GetString("stepstudio.createdirectory", resourceCulture);
            }
        }
        
        internal static string stepstudio_description {
            get {
                return ResourceManager.GetString("stepstudio.description", resourceCulture);
            }
        }
        
        internal static string stepstudio_description2008 {
            get {
                return ResourceManager.GetString("stepstudio.description2008", resourceCulture);
            }
        }
        
        internal static string stepstudio_description2010 {
            get {
                return ResourceManager.GetString("stepstudio.description2010", resourceCulture);
            }
        }
        
        internal static string stepstudio_errormissingfolder {
            get {
                return ResourceManager.GetString("stepstudio.errormissingfolder", resourceCulture);
            }
        }
        
        internal static string stepstudio_folderbrowsedescription {
            get {
                return ResourceManager.GetString("stepstudio.folderbrowsedescription", resourceCulture);
            }
        }
        
        internal static string stepstudio_label {
            get {
                return ResourceManager.GetString("stepstudio.label", resourceCulture);
            }
        }
        
        internal static string stepstudio_label2008 {
            get {
                return ResourceManager.GetString("stepstudio.label2008", resourceCulture);
            }
        }
        
        internal static string stepstudio_label2010 {
            get {
                return ResourceManager.GetString("stepstudio.label2010", resourceCulture);
            }
        }
        
        internal static string stepstudio_lblfolder {
            get {
                return ResourceManager.GetString("stepstudio.lblfolder", resourceCulture);
            }
        }
        
        internal static string stepstudio_lblinfo {
            get {
                return ResourceManager.GetString("stepstudio.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepstudio_overwritedirectory {
            get {
                return ResourceManager.GetString("stepstudio.overwritedirectory", resourceCulture);
            }
        }
        
        internal static string stepversion_grpwebproj {
            get {
                return ResourceManager.GetString("stepversion.grpwebproj", resourceCulture);
            }
        }
        
        internal static string stepversion_grpwebversion {
            get {
                return ResourceManager.GetString("stepversion.grpwebversion", resourceCulture);
            }
        }
        
        internal static string stepversion_label {
            get {
                return ResourceManager.GetString("stepversion.label", resourceCulture);
            }
        }
        
        internal static string stepversion_lblinfo {
            get {
                return ResourceManager.GetString("stepversion.lblinfo", resourceCulture);
            }
        }
        
        internal static string stepversion_net35notinstalled {
            get {
                return ResourceManager.GetString("stepversion.net35notinstalled", resourceCulture);
            }
        }
        
        internal static string stepversion_net40notinstalled {
            get {
                return ResourceManager.GetString("stepversion.net40notinstalled", resourceCulture);
            }
        }
        
        internal static string stepversion_rad2005 {
            get {
                return ResourceManager.GetString("stepversion.rad2005", resourceCulture);
            }
        }
        
        internal static string stepversion_rad2008 {
            get {
                return ResourceManager.GetString("stepversion.rad2008", resourceCulture);
            }
        }
        
        internal static string stepversion_rad2010 {
            get {
                return ResourceManager.GetString("stepversion.rad2010", resourceCulture);
            }
        }
        
        internal static string stepversion_radazure {
            get {
                return ResourceManager.GetString("stepversion.radazure", resourceCulture);
            }
        }
        
        internal static string stepversion_radwebapplication {
            get {
                return ResourceManager.GetString("stepversion.radwebapplication", resourceCulture);
            }
        }
        
        internal static string stepversion_radwebsite {
            get {
                return ResourceManager.GetString("stepversion.radwebsite", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_blanksite {
            get {
                return ResourceManager.GetString("webtemplate.templ_blanksite", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_blanksiteaspx {
            get {
                return ResourceManager.GetString("webtemplate.templ_blanksiteaspx", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_communitysite {
            get {
                return ResourceManager.GetString("webtemplate.templ_communitysite", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_corporatesite {
            get {
                return ResourceManager.GetString("webtemplate.templ_corporatesite", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_corporatesiteaspx {
            get {
                return ResourceManager.GetString("webtemplate.templ_corporatesiteaspx", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_ecommercesite {
            get {
                return ResourceManager.GetString("webtemplate.templ_ecommercesite", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_intranetportal {
            get {
                return ResourceManager.GetString("webtemplate.templ_intranetportal", resourceCulture);
            }
        }
        
        internal static string webtemplate_templ_personalsite {
            get {
                return ResourceManager.GetString("webtemplate.templ_personalsite", resourceCulture);
            }
        }
    }
}
