using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// Database settings of the installation profile.
    /// </summary>
    public class SQLInfo : AbstractSetupInfo
    {
        #region "Attribute constants"

        private const string ATTR_INSTALLDATABASE = "InstallDatabase";
        private const string ATTR_HASCONNECTION = "HasConnection";
        private const string ATTR_SERVER = "Server";
        private const string ATTR_DATABASE = "Database";
        private const string ATTR_AUTHENTICATION = "Authentication";
        private const string ATTR_USERNAME = "UserName";
        private const string ATTR_PASSWORD = "Password";
        private const string ATTR_DELETEEXISTING = "DeleteExisting";
        private const string ATTR_OPERATION = "Operation";

        #endregion


        #region "Properties"

        /// <summary>
        /// If true, the database objects are installed.
        /// </summary>
        public bool InstallDatabase
        {
            get => GetAttrValue<bool>(ATTR_INSTALLDATABASE, false);
            set => SetAttrValue(ATTR_INSTALLDATABASE, value);
        }


        /// <summary>
        /// If true, the user gave a database connection.
        /// </summary>
        public bool HasConnection
        {
            get => GetAttrValue<bool>(ATTR_HASCONNECTION, false);
            set => SetAttrValue(ATTR_HASCONNECTION, value);
        }


        /// <summary>
        /// SQL server name.
        /// </summary>
        public string Server
        {
            get => GetAttrValue<string>(ATTR_SERVER, HasConnection);
            set => SetAttrValue(ATTR_SERVER, value);
        }


        /// <summary>
        /// Database name.
        /// </summary>
        public string DatabaseName
        {
            get => GetAttrValue<string>(ATTR_DATABASE, false);
            set => SetAttrValue(ATTR_DATABASE, value);
        }


        public SQLAuthenticationEnum Authentication
        {
            get => GetAttrValue<SQLAuthenticationEnum>(ATTR_AUTHENTICATION, false);
            set => SetAttrValue(ATTR_AUTHENTICATION, value);
        }


        public string UserName
        {
            get => GetAttrValue<string>(ATTR_USERNAME, false);
            set => SetAttrValue(ATTR_USERNAME, value);
        }


        public string Password
        {
            get => GetAttrValue<string>(ATTR_PASSWORD, false);
            set => SetAttrValue(ATTR_PASSWORD, value);
        }


        /// <summary>
        /// What happens to an existing database of the same name.
        /// </summary>
        public DeleteExistingEnum DeleteExisting
        {
            get => GetAttrValue<DeleteExistingEnum>(ATTR_DELETEEXISTING, false);
            set => SetAttrValue(ATTR_DELETEEXISTING, value);
        }


        public SQLOperationEnum Operation
        {
            get => GetAttrValue<SQLOperationEnum>(ATTR_OPERATION, false);
            set => SetAttrValue(ATTR_OPERATION, value);
        }


        /// <summary>
        /// True if the installation creates or fills a database.
        /// </summary>
        public bool DatabaseInstallationRequired => InstallDatabase && (Operation != SQLOperationEnum.None);

        #endregion


        #region "Constructors"

        public SQLInfo(InstallationProfile profile)
            : base("SQL", string.Empty, profile)
        {
        }

        #endregion


        #region "Methods"

        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_INSTALLDATABASE, false, node);
            InitializeAttribute(ATTR_HASCONNECTION, false, node);
            InitializeAttribute(ATTR_SERVER, string.Empty, node);
            InitializeAttribute(ATTR_DATABASE, string.Empty, node);
            InitializeAttribute(ATTR_AUTHENTICATION, SQLAuthenticationEnum.SQLAuthentication, node);
            InitializeAttribute(ATTR_USERNAME, string.Empty, node);
            InitializeAttribute(ATTR_PASSWORD, string.Empty, node);
            InitializeAttribute(ATTR_DELETEEXISTING, DeleteExistingEnum.Default, node);
            InitializeAttribute(ATTR_OPERATION, SQLOperationEnum.New, node);
        }

        #endregion
    }
}
