using System.Collections.Generic;
using System.IO;
using System.Xml;

using InstallationHelper;

namespace Installer
{
    /// <summary>
    /// Reads the Windows services that a web project defines.
    /// </summary>
    public static class ServicesHelper
    {
        /// <summary>
        /// Services definition file, relative to the web project.
        /// </summary>
        private const string SERVICES_FILE = @"App_Data\CMSModules\WinServices\services.xml";


        /// <summary>
        /// Returns the services of the web project (assembly name to service name); empty if it defines none.
        /// </summary>
        /// <param name="webAppPath">Web project path</param>
        public static Dictionary<string, string> LoadCMSServices(string webAppPath)
        {
            string servicesFile = Path.Combine(webAppPath, SERVICES_FILE);
            var result = new Dictionary<string, string>();
            if (!File.Exists(servicesFile))
            {
                return result;
            }

            var config = new WebConfigManager(CMSFilesHelper.GetPathToWebConfig(webAppPath));

            // Service names hold the application GUID without dashes as {0}
            string appGuid = (config.GetSettingsElement("CMSApplicationGuid") as string ?? string.Empty).Replace("-", string.Empty);

            var document = new XmlDocument();
            document.Load(servicesFile);
            foreach (XmlNode service in document.SelectNodes("/Services/Service"))
            {
                string assembly = service.SelectSingleNode("assemblyname")?.InnerText;
                string name = service.SelectSingleNode("name")?.InnerText;
                if (!string.IsNullOrEmpty(assembly) && !string.IsNullOrEmpty(name))
                {
                    result[assembly] = string.Format(name, appGuid);
                }
            }

            return result;
        }
    }
}
