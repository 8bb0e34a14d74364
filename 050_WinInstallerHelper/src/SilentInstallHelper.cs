using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace WinInstallerHelper
{
    /// <summary>
    /// Settings of a silent installation, read from an XML file:
    /// &lt;SilentInstall&gt; with the elements Silent, Setup, IIS, SQL and Notification, whose attributes
    /// are named like the properties below, and the lists WebTemplates, Modules, UICultures,
    /// Dictionaries, WebSites and Licenses, each holding &lt;Item Name="..." /&gt; elements.
    /// </summary>
    public class SilentInstallHelper
    {
        #region "Sections"

        /// <summary>
        /// Section whose properties are read from the attributes of the same names.
        /// </summary>
        public abstract class SettingsSection
        {
            /// <summary>
            /// Reads the attributes of the node into the properties; a missing node keeps the defaults.
            /// </summary>
            public virtual void Load(XmlNode node)
            {
                if (node == null)
                {
                    return;
                }

                foreach (PropertyInfo property in GetType().GetProperties())
                {
                    XmlAttribute attribute = node.Attributes[property.Name];
                    if ((attribute != null) && property.CanWrite)
                    {
                        Type type = property.PropertyType;
                        property.SetValue(this, type.IsEnum ? Enum.Parse(type, attribute.Value, true) : Convert.ChangeType(attribute.Value, type));
                    }
                }
            }
        }


        /// <summary>
        /// Logging and error handling of the silent run.
        /// </summary>
        public class SilentSection : SettingsSection
        {
            public bool Log { get; set; }
            public string LogFile { get; set; } = "setup.log";
            public ShowProgressEnum ShowProgress { get; set; } = ShowProgressEnum.Console;
            public OnErrorEnum OnError { get; set; } = OnErrorEnum.Stop;
            public bool CheckRequirements { get; set; }
        }


        /// <summary>
        /// Web project and general options.
        /// </summary>
        public class SetupSection : SettingsSection
        {
            public string SetupFolder { get; set; }
            public string WebProject { get; set; } = "WebSite";
            public string NET { get; set; } = "4.0";
            public bool InstallContextHelp { get; set; }
            public bool OpenAfterInstall { get; set; }
            public bool IncludeHealthMonitoring { get; set; }
            public bool IncludeWinServices { get; set; }
        }


        /// <summary>
        /// Target folder and web server.
        /// </summary>
        public class IISSection : SettingsSection
        {
            public LocationEnum Location { get; set; } = LocationEnum.LocalIIS;
            public AppPoolEnum AppPool { get; set; } = AppPoolEnum.Default;
            public string TargetFolder { get; set; }
            public string Website { get; set; }
            public bool RootFolder { get; set; }
            public bool DeleteExisting { get; set; }
        }


        /// <summary>
        /// Database server and database.
        /// </summary>
        public class SQLSection : SettingsSection
        {
            public string Server { get; set; }
            public string Database { get; set; }
            public SQLAuthenticationEnum Authentication { get; set; } = SQLAuthenticationEnum.SQLServerAuthentication;
            public string SqlName { get; set; }
            public string SqlPassword { get; set; }
            public SQLOperationEnum Operation { get; set; } = SQLOperationEnum.New;
            public string Collation { get; set; }
            public string Schema { get; set; }
            public bool DeleteExisting { get; set; }
        }


        /// <summary>
        /// E-mail sent when the installation ends or fails.
        /// </summary>
        public class NotificationSection : SettingsSection
        {
            public bool Enabled { get; set; }
            public string Server { get; set; }
            public string UserName { get; set; }
            public string Password { get; set; }
            public string From { get; set; }
            public string To { get; set; }
            public string Subject { get; set; }
            public bool SSL { get; set; }
            public bool AttachLogFile { get; set; } = true;
        }


        /// <summary>
        /// List of component code names (Item elements).
        /// </summary>
        public class ListSection : SettingsSection
        {
            /// <summary>
            /// Listed names, in file order.
            /// </summary>
            public List<string> Items { get; } = new List<string>();


            public override void Load(XmlNode node)
            {
                if (node != null)
                {
                    foreach (XmlNode item in node.SelectNodes("Item"))
                    {
                        Items.Add(item.Attributes["Name"].Value);
                    }
                }
            }


            /// <summary>
            /// Returns the names that are not in the ';'-separated list of available components, or null.
            /// </summary>
            public string ValidateList(string available)
            {
                string missing = null;
                foreach (string item in Items)
                {
                    if (!InstallerHelper.Contains(item, available))
                    {
                        missing += item + Environment.NewLine;
                    }
                }

                return missing;
            }


            /// <summary>
            /// Returns the listed components that are available, separated by ';'.
            /// </summary>
            public string CombineList(string available)
            {
                return String.Join(";", Items.FindAll(item => InstallerHelper.Contains(item, available)));
            }


            /// <summary>
            /// Listed web templates to create sites from.
            /// </summary>
            public ArrayList GetTemplatesList()
            {
                return new ArrayList(Items);
            }


            /// <summary>
            /// Listed license keys to import.
            /// </summary>
            public ArrayList GetLicensesList()
            {
                return new ArrayList(Items);
            }
        }

        #endregion


        #region "Properties"

        public SilentSection SilentInfo { get; } = new SilentSection();
        public SetupSection SetupInfo { get; } = new SetupSection();
        public IISSection IISInfo { get; } = new IISSection();
        public SQLSection SQLInfo { get; } = new SQLSection();
        public NotificationSection NotificationInfo { get; } = new NotificationSection();
        public ListSection WebTemplatesInfo { get; } = new ListSection();
        public ListSection ModulesInfo { get; } = new ListSection();
        public ListSection UICulturesInfo { get; } = new ListSection();
        public ListSection DictionariesInfo { get; } = new ListSection();
        public ListSection WebSitesInfo { get; } = new ListSection();
        public ListSection LicensesInfo { get; } = new ListSection();

        #endregion


        #region "Methods"

        /// <summary>
        /// Loads the settings; returns null on success, else the error message.
        /// </summary>
        /// <param name="path">Settings file</param>
        public string LoadSettingsFromFile(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlElement root = doc.DocumentElement;

                SilentInfo.Load(root.SelectSingleNode("Silent"));
                SetupInfo.Load(root.SelectSingleNode("Setup"));
                IISInfo.Load(root.SelectSingleNode("IIS"));
                SQLInfo.Load(root.SelectSingleNode("SQL"));
                NotificationInfo.Load(root.SelectSingleNode("Notification"));
                WebTemplatesInfo.Load(root.SelectSingleNode("WebTemplates"));
                ModulesInfo.Load(root.SelectSingleNode("Modules"));
                UICulturesInfo.Load(root.SelectSingleNode("UICultures"));
                DictionariesInfo.Load(root.SelectSingleNode("Dictionaries"));
                WebSitesInfo.Load(root.SelectSingleNode("WebSites"));
                LicensesInfo.Load(root.SelectSingleNode("Licenses"));
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return null;
        }


        /// <summary>
        /// Checks that the settings needed for the installation are given; returns null or the message.
        /// </summary>
        public string ValidateSettings()
        {
            if (String.IsNullOrEmpty(IISInfo.TargetFolder))
            {
                return "The target folder (IIS/@TargetFolder) is not set.";
            }

            if ((IISInfo.Location == LocationEnum.LocalIIS) && String.IsNullOrEmpty(IISInfo.Website))
            {
                return "The web site (IIS/@Website) is not set.";
            }

            if (NotificationInfo.Enabled && (String.IsNullOrEmpty(NotificationInfo.From) || String.IsNullOrEmpty(NotificationInfo.To)))
            {
                return "The notification needs both From and To.";
            }

            return null;
        }

        #endregion
    }
}
