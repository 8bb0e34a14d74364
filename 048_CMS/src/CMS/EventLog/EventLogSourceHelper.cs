using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace CMS.EventLog
{
    /// <summary>
    /// Registers the Windows event log source of an instance. The source is named after the instance's application name (CMSApplicationName in web.config).
    /// </summary>
    public static class EventLogSourceHelper
    {
        /// <summary>
        /// Windows event log the sources write to.
        /// </summary>
        public const string EVENT_LOG_NAME = "Application";


        /// <summary>
        /// Returns true if the source of the instance is registered.
        /// </summary>
        /// <param name="webConfigPath">Path to the instance's web.config</param>
        public static bool IsInstanceRegistered(string webConfigPath)
        {
            string source = GetSourceName(webConfigPath);
            return (source != null) && System.Diagnostics.EventLog.SourceExists(source);
        }


        /// <summary>
        /// Registers the source of the instance.
        /// </summary>
        /// <param name="webConfigPath">Path to the instance's web.config</param>
        public static void RegisterInstance(string webConfigPath)
        {
            string source = GetSourceName(webConfigPath);
            if ((source != null) && !System.Diagnostics.EventLog.SourceExists(source))
            {
                System.Diagnostics.EventLog.CreateEventSource(source, EVENT_LOG_NAME);
            }
        }


        /// <summary>
        /// Removes the source of the instance.
        /// </summary>
        /// <param name="webConfigPath">Path to the instance's web.config</param>
        public static void UnregisterInstance(string webConfigPath)
        {
            string source = GetSourceName(webConfigPath);
            if ((source != null) && System.Diagnostics.EventLog.SourceExists(source))
            {
                System.Diagnostics.EventLog.DeleteEventSource(source);
            }
        }


        /// <summary>
        /// Returns the source name of the instance, or null if web.config names no application.
        /// </summary>
        private static string GetSourceName(string webConfigPath)
        {
            if (!File.Exists(webConfigPath))
            {
                return null;
            }

            XmlDocument webConfig = new XmlDocument();
            webConfig.Load(webConfigPath);
            string applicationName = webConfig.SelectNodes("/configuration/appSettings/add").OfType<XmlElement>()
                .FirstOrDefault(e => String.Equals(e.GetAttribute("key"), "CMSApplicationName", StringComparison.OrdinalIgnoreCase))?.GetAttribute("value");

            return String.IsNullOrEmpty(applicationName) ? null : "CMS " + applicationName;
        }
    }
}
