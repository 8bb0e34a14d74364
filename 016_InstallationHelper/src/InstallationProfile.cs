using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Xml;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Settings of an installation, stored as an XML file with one element per section.
    /// </summary>
    public class InstallationProfile
    {
        #region "Constants"

        /// <summary>
        /// Name of the root element of the profile file.
        /// </summary>
        public const string ROOT_NODE_NAME = "InstallationProfile";

        #endregion


        #region "Sections"

        /// <summary>
        /// General settings.
        /// </summary>
        public SetupInfo SetupInfo { get; private set; }


        /// <summary>
        /// IIS settings.
        /// </summary>
        public IISInfo IISInfo { get; private set; }


        /// <summary>
        /// Database settings.
        /// </summary>
        public SQLInfo SQLInfo { get; private set; }


        /// <summary>
        /// Web sites to create.
        /// </summary>
        public WebSitesInfo WebSitesInfo { get; private set; }


        /// <summary>
        /// Notification e-mail settings.
        /// </summary>
        public NotificationInfo NotificationInfo { get; private set; }


        /// <summary>
        /// Licenses to import.
        /// </summary>
        public LicenseListInfo LicensesInfo { get; private set; }


        /// <summary>
        /// Modules to install.
        /// </summary>
        public ModuleListInfo ModulesInfo { get; private set; }


        /// <summary>
        /// Dictionaries to install.
        /// </summary>
        public DictionaryListInfo DictionariesInfo { get; private set; }


        /// <summary>
        /// UI cultures to install.
        /// </summary>
        public UICultureListInfo UICulturesInfo { get; private set; }


        /// <summary>
        /// Web templates to install.
        /// </summary>
        public WebTemplateListInfo WebTemplatesInfo { get; private set; }


        /// <summary>
        /// Provides the components available for installation.
        /// </summary>
        public ComponentProvider ComponentProvider { get; } = new ComponentProvider();


        /// <summary>
        /// Program files folder of the path provider, kept when the profile is cleared.
        /// </summary>
        private string ProviderProgramFilesPath { get; }


        /// <summary>
        /// All sections, in the order of the profile file.
        /// </summary>
        private IEnumerable<AbstractSetupInfo> Sections
        {
            get
            {
                return new AbstractSetupInfo[] { SetupInfo, IISInfo, SQLInfo, WebSitesInfo, NotificationInfo, LicensesInfo, ModulesInfo, DictionariesInfo, UICulturesInfo, WebTemplatesInfo };
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates a profile with the default settings.
        /// </summary>
        public InstallationProfile()
        {
            SetupInfo = new SetupInfo(this);
            IISInfo = new IISInfo(this);
            SQLInfo = new SQLInfo(this);
            WebSitesInfo = new WebSitesInfo(this);
            NotificationInfo = new NotificationInfo(this);
            LicensesInfo = new LicenseListInfo(this);
            ModulesInfo = new ModuleListInfo(this);
            DictionariesInfo = new DictionaryListInfo(this);
            UICulturesInfo = new UICultureListInfo(this);
            WebTemplatesInfo = new WebTemplateListInfo(this);

            foreach (AbstractSetupInfo section in Sections)
            {
                section.LoadAttributes(null);
            }
        }



        /// <summary>
        /// Creates a profile with the default settings and the program files folder of the provider.
        /// </summary>
        /// <param name="pathProvider">Provides the folder of the installed program files</param>
        public InstallationProfile(IInstallationPathProvider pathProvider)
            : this()
        {
            SetupInfo.ProgramFilesPath = ProviderProgramFilesPath = pathProvider.GetInstallationPath();
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the sections from the profile file; a section missing in the file gets its defaults.
        /// </summary>
        /// <param name="path">Path of the profile file</param>
        /// <returns>Error message, or null if the file was loaded</returns>
        public string Deserialize(string path)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(path);
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException)
            {
                return ex.Message;
            }

            foreach (AbstractSetupInfo section in Sections)
            {
                section.LoadAttributes(document.DocumentElement.SelectSingleNode(section.NodeName));
            }

            return null;
        }


        /// <summary>
        /// Writes the sections to the profile file.
        /// </summary>
        /// <param name="path">Path of the profile file</param>
        public void Serialize(string path)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(ROOT_NODE_NAME);
            document.AppendChild(root);

            foreach (AbstractSetupInfo section in Sections)
            {
                section.Serialize(root);
            }

            document.Save(path);
        }


        /// <summary>
        /// Checks the attributes of the sections.
        /// </summary>
        /// <returns>Error message, or an empty string if everything is OK</returns>
        public string ValidateSettings()
        {
            return String.Join(AbstractResHelper.LINE_BREAK, Sections.Where(s => !(s is AbstractSetupListInfo)).Select(s => s.ValidateAttributesMessage()).Where(m => !String.IsNullOrEmpty(m)));
        }


        /// <summary>
        /// Checks the list sections.
        /// </summary>
        /// <returns>Error message, or an empty string if everything is OK</returns>
        public string ValidateLists()
        {
            return String.Join(AbstractResHelper.LINE_BREAK, Sections.OfType<AbstractSetupListInfo>().Select(s => s.ValidateList()).Where(m => !String.IsNullOrEmpty(m)));
        }


        /// <summary>
        /// Returns the available components that the list sections name.
        /// </summary>
        public ComponentSet GetInstallation()
        {
            return new ComponentSet(Sections.OfType<AbstractSetupListInfo>().SelectMany(s => (s.InstallableModules ?? new ComponentSet())
                .Where(c => s.List.OfType<ComponentSetupItem>().Any(item => String.Equals(item.CodeName, c.CodeName, StringComparison.OrdinalIgnoreCase)))));
        }


        /// <summary>
        /// Resets every section to its defaults; the program files folder of the path provider and whether the program files are installed stay.
        /// </summary>
        public void Clear()
        {
            bool programFilesInstalled = SetupInfo.ProgramFilesInstalled;
            foreach (AbstractSetupInfo section in Sections)
            {
                section.LoadAttributes(null);
            }

            SetupInfo.ProgramFilesInstalled = programFilesInstalled;
            if (ProviderProgramFilesPath != null)
            {
                SetupInfo.ProgramFilesPath = ProviderProgramFilesPath;
            }
        }


        /// <summary>
        /// Takes the IIS and database settings from the instance that already stands in the target folder.
        /// </summary>
        /// <param name="connectionStringName">Name of the connection string in web.config</param>
        /// <param name="initIIS">If true, the IIS site of the folder is looked up too</param>
        /// <param name="connectionString">Connection string found, or null</param>
        /// <returns>True if the connection string was found</returns>
        public bool TryInitFromExistingTargetLocation(string connectionStringName, bool initIIS, out string connectionString)
        {
            if (initIIS)
            {
                IISInfo.TryInitFromInstallationDirectory();
            }

            connectionString = null;
            string webConfigPath = CMSFilesHelper.GetPathToWebConfig(IISInfo.WebProjectDirectory);
            if (File.Exists(webConfigPath))
            {
                XmlDocument webConfig = new XmlDocument();
                webConfig.Load(webConfigPath);
                connectionString = webConfig.SelectNodes("/configuration/connectionStrings/add").OfType<XmlElement>()
                    .FirstOrDefault(e => String.Equals(e.GetAttribute("name"), connectionStringName, StringComparison.OrdinalIgnoreCase))?.GetAttribute("connectionString");
            }

            if (String.IsNullOrEmpty(connectionString))
            {
                return false;
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            SQLInfo.HasConnection = true;
            SQLInfo.Operation = SQLOperationEnum.Existing;
            SQLInfo.Server = builder.DataSource;
            SQLInfo.DatabaseName = builder.InitialCatalog;
            SQLInfo.Authentication = builder.IntegratedSecurity ? SQLAuthenticationEnum.WindowsAuthentication : SQLAuthenticationEnum.SQLAuthentication;
            SQLInfo.UserName = builder.UserID;
            SQLInfo.Password = builder.Password;
            return true;
        }


        /// <summary>
        /// Sends the result of the installation to the notification recipients, if notifications are enabled.
        /// </summary>
        /// <param name="success">True if the installation succeeded</param>
        /// <param name="message">Message of the result</param>
        public void SendNotificationEmails(bool success, string message)
        {
            if (!NotificationInfo.Enabled)
            {
                return;
            }

            using (SmtpClient client = new SmtpClient(NotificationInfo.Server) { EnableSsl = NotificationInfo.SSL })
            {
                if (!String.IsNullOrEmpty(NotificationInfo.UserName))
                {
                    client.Credentials = new NetworkCredential(NotificationInfo.UserName, NotificationInfo.Password);
                }

                string subject = NotificationInfo.Subject + (success ? String.Empty : " - " + ResHelper.GetString("setup.installationfailed"));
                client.Send(NotificationInfo.From, NotificationInfo.To, subject, message ?? String.Empty);
            }
        }

        #endregion
    }
}
