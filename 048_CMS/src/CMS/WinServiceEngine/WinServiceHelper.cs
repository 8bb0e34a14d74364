using System.Collections.Generic;
using System.IO;
using System.Xml;

using CMS.Base;

namespace CMS.WinServiceEngine
{
    /// <summary>
    /// Reads the definition of the web application's Windows services (App_Data\CMSModules\WinServices\services.xml).
    /// </summary>
    public static class WinServiceHelper
    {
        #region "Variables"

        private static List<WinServiceItem> mServicesDefinition;

        #endregion


        #region "Properties"

        /// <summary>
        /// Path to the services definition file of the web application (<see cref="SystemContext.WebApplicationPhysicalPath"/>).
        /// </summary>
        public static string ServicesFilePath
        {
            get
            {
                return Path.Combine(SystemContext.WebApplicationPhysicalPath, "App_Data", "CMSModules", "WinServices", "services.xml");
            }
        }


        /// <summary>
        /// Services of the definition file (/Services/Service with assemblyname, name and displayname), loaded once.
        /// </summary>
        public static List<WinServiceItem> ServicesDefinition
        {
            get
            {
                return mServicesDefinition ?? (mServicesDefinition = LoadServicesDefinition());
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Clears the loaded definition, so that it is read again from the file of the current web application.
        /// </summary>
        public static void ClearServicesDefinition()
        {
            mServicesDefinition = null;
        }


        /// <summary>
        /// Loads the services of the definition file; a missing file gives no services.
        /// </summary>
        private static List<WinServiceItem> LoadServicesDefinition()
        {
            var result = new List<WinServiceItem>();
            if (File.Exists(ServicesFilePath))
            {
                var doc = new XmlDocument();
                doc.Load(ServicesFilePath);

                foreach (XmlNode service in doc.SelectNodes("/Services/Service"))
                {
                    var item = new WinServiceItem
                    {
                        AssemblyName = service.SelectSingleNode("assemblyname")?.InnerText,
                        Name = service.SelectSingleNode("name")?.InnerText,
                        DisplayName = service.SelectSingleNode("displayname")?.InnerText
                    };

                    if (!string.IsNullOrEmpty(item.AssemblyName) && !string.IsNullOrEmpty(item.Name))
                    {
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
