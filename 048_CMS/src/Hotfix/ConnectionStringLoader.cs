/*
 * Finds the database connection string for a hotfix installation and stores it on the installer.
 * For Azure projects it first reads the cloud service configuration. If that file is missing,
 * cannot be parsed or holds no non-empty value, the CMSConnectionString entry from the web config
 * is used instead.
 */
using System;
using System.IO;
using System.Xml;

using CMS.Base;
using CMS.DataEngine;

using InstallationHelper;

namespace Hotfix
{
    /// <summary>
    /// Class for loading connection string
    /// </summary>
    internal class ConnectionStringLoader
    {
        /// <summary>
        /// Load connection string from project.
        /// </summary>
        /// <param name="hotfixInstaller">Hotfix information</param>
        /// <param name="webConfigPath">Path to web config file</param>
        public static void LoadConnectionString(HotfixInstaller hotfixInstaller, string webConfigPath)
        {
            if (hotfixInstaller.WebProjectInfo.IsAzureProject && LoadConnectionStringFromServiceConfig(hotfixInstaller))
            {
                return;
            }

            // Reached for non-Azure projects, or when the Azure lookup returned false.
            WebConfigManager webConfigManager = new WebConfigManager(webConfigPath);
            hotfixInstaller.ConnectionString = webConfigManager.GetConnectionString("CMSConnectionString");
        }


        private static bool LoadConnectionStringFromServiceConfig(HotfixInstaller hotfixInstaller)
        {
            string azureConfigPath = Path.Combine(hotfixInstaller.WebProjectInfo.SolutionPath, @"CMSAzure\ServiceConfiguration.Cloud.cscfg");
            if (File.Exists(azureConfigPath))
            {
                try
                {
                    var xDoc = new XmlDocument();
                    xDoc.Load(azureConfigPath);
                    XmlNamespaceManager nsManager = new XmlNamespaceManager(xDoc.NameTable);
                    // The XPath must qualify element names with the document's default namespace,
                    // because unprefixed names would match nothing in a namespaced document.
                    nsManager.AddNamespace("ns", xDoc.DocumentElement.NamespaceURI);
                    // Only a CMSConnectionString setting inside the CMSApp role counts, so
                    // settings of other roles are ignored.
                    XmlNode cmsSetting = xDoc.SelectSingleNode("//*/ns:Setting[@name='CMSConnectionString' and ancestor::ns:Role[@name='CMSApp']]", nsManager);
                    if (cmsSetting != null && cmsSetting.Attributes.GetNamedItem("value") != null && !string.IsNullOrEmpty(cmsSetting.Attributes.GetNamedItem("value").Value))
                    {
                        hotfixInstaller.ConnectionString = cmsSetting.Attributes.GetNamedItem("value").Value;
                        return true;
                    }
                }
                catch (Exception)
                {
                    // A load or query failure counts as not found, so the caller reads the web
                    // config instead.
                    return false;
                }
            }

            return false;
        }
    }
}
