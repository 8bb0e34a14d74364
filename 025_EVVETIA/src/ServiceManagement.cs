using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.IO;
using System.Configuration;
using System.Web.Configuration;


namespace EVVETIA
{
    /// <summary>
    /// Provides methods for getting services status and killing running instance of a service
    /// </summary>
    public class ServiceManagement
    {
        #region "ProcessEntry class"

        /// <summary>
        /// Class represents one entry in process list
        /// </summary>
        public class ProcessEntry
        {
            #region "Properties"

            public int Id { get; set; }
            public string FileName { get; set; }

            public bool IsService { get; set; }
            public string ServiceName { get; set; }

            #endregion
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns entries of running EVVETIA windows services
        /// </summary>
        /// <param name="webFolder">Root folder of web project</param>
        public static List<ProcessEntry> GetProcesses(string webFolder, Dictionary<string, string> servicesDic)
        {
            if ((servicesDic == null) || (servicesDic.Count <= 0))
            {
                return null;
            }

            // Prepare process list
            var result = new List<ProcessEntry>();

            var procs = Process.GetProcesses();
            if (procs != null)
            {
                // Get process list
                foreach (var proc in procs)
                {
                    var entry = new ProcessEntry() { Id = proc.Id };
                    try
                    {
                        // May throw exception when called on other than own process
                        using (var module = proc.MainModule)
                        {
                            entry.FileName = module.FileName.ToLowerInvariant();
                        }
                    }
                    catch
                    {
                    }


                    if (!string.IsNullOrEmpty(entry.FileName) && !string.IsNullOrEmpty(webFolder))
                    {
                        // Compare path of the process.
                        if (entry.FileName.IndexOf(webFolder, StringComparison.CurrentCultureIgnoreCase) != -1)
                        {
                            // Compare filename
                            string fileName = Path.GetFileName(entry.FileName).ToLowerInvariant();
                            if (servicesDic.ContainsKey(fileName))
                            {
                                entry.IsService = true;
                                entry.ServiceName = servicesDic[fileName];
                            }

                            // Add entry to output
                            result.Add(entry);
                        }
                    }
                    proc.Dispose();
                }
            }

            return result;
        }


        /// <summary>
        /// Returns dictionary of active services. Key is file name of the service (lower case), value is service name.
        /// </summary>
        /// <param name="webFolder">Root folder of web project</param>
        public static Dictionary<string, string> LoadServices(string webFolder)
        {
            Dictionary<string, string> result = null;
            if (!string.IsNullOrEmpty(webFolder))
            {
                var configPath = GetPathToWebConfig(webFolder);
                webFolder = GetPathToRoot(webFolder);

                // Get application GUID from configuration file
                var appGuid = GetApplicationGUID(configPath);
                if (!string.IsNullOrEmpty(appGuid))
                {
                    // Load services configuration XML
                    var servicesConfFile = NormalizePath(webFolder) + @"App_Data\CMSModules\WinServices\services.xml";
                    if (File.Exists(servicesConfFile))
                    {
                        var doc = new XmlDocument();
                        doc.Load(servicesConfFile);

                        // Fill service dictionary
                        result = new Dictionary<string, string>();
                        XmlNodeList list = doc.SelectNodes("/Services/Service");
                        if (list != null)
                        {
                            foreach (XmlNode service in list)
                            {
                                string assembly = null;
                                string name = null;

                                XmlNode assemblyNode = service.SelectSingleNode("assemblyname");
                                if (assemblyNode != null)
                                {
                                    assembly = assemblyNode.InnerText;
                                }

                                XmlNode nameNode = service.SelectSingleNode("name");
                                if (nameNode != null)
                                {
                                    name = nameNode.InnerText;
                                }

                                if (!string.IsNullOrEmpty(assembly) && !string.IsNullOrEmpty(name))
                                {
                                    result.Add(assembly.ToLowerInvariant(), String.Format(name, appGuid.Replace("-", "")));
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Uninstall given service
        /// </summary>
        /// <param name="serviceName">Name of the service</param>
        public static void UninstallService(string serviceName)
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return;
            }
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "sc";
                startInfo.Arguments = "delete \"" + serviceName.Replace("\"", "") + "\"";
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                Process.Start(startInfo);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Kill given process
        /// </summary>
        public static void KillProcess(ProcessEntry process)
        {
            if (process.IsService)
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = "net";
                    startInfo.Arguments = "stop \"" + (process.ServiceName ?? String.Empty).Replace("\"", "") + "\"";
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    Process.Start(startInfo);
                }
                catch
                {
                }
            }
            else
            {
                var procs = Process.GetProcesses();
                foreach (var proc in procs)
                {
                    if (proc.Id == process.Id)
                    {
                        // Kill process
                        try
                        {
                            proc.CloseMainWindow();
                        }
                        catch
                        {
                        }
                        try
                        {
                            proc.Kill();
                        }
                        catch
                        {
                        }
                        try
                        {
                            proc.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Returns Application GUID from given configuration file
        /// </summary>
        /// <param name="configPath">Path to web.config file</param>        
        private static string GetApplicationGUID(string configPath)
        {
            if (File.Exists(configPath))
            {
                FileInfo info = new FileInfo(configPath);
                VirtualDirectoryMapping virtualRoot = new VirtualDirectoryMapping(info.DirectoryName, true, info.Name);
                WebConfigurationFileMap map = new WebConfigurationFileMap();
                map.VirtualDirectories.Add("/", virtualRoot); ;
                Configuration config = WebConfigurationManager.OpenMappedWebConfiguration(map, "/");
                if (config != null)
                {
                    KeyValueConfigurationElement keyValue = config.AppSettings.Settings["CMSApplicationGuid"];
                    if (keyValue == null)
                    {
                        return null;
                    }
                    return keyValue.Value;
                }
            }
            return null;
        }


        private static string NormalizePath(string path)
        {
            return NormalizePath(path, true);
        }


        private static string NormalizePath(string path, bool includeBackslash)
        {
            if (!string.IsNullOrEmpty(path))
            {
                string base_path = path.TrimEnd('\\');
                path = base_path + (includeBackslash ? @"\" : String.Empty);
            }
            else
            {
                path = String.Empty;
            }

            return path;
        }


        /// <summary>
        /// Returns true, if the given path is the CMS source code.
        /// </summary>
        /// <param name="path">Path to the directory containing the CMS content. Could ends or not with backslash.</param>
        private static bool IsSourceCode(string path)
        {
            path = NormalizePath(path);
            if (Directory.Exists(path))
            {
                // Check, if path is for source code (typical scenario)
                if (Directory.Exists(path + @"..\SettingsManager"))
                {
                    if (File.Exists(path + @"..\SettingsManager\SettingsProvider.csproj"))
                    {
                        return true;
                    }
                }
                else if (Directory.Exists(path + "SettingsManager"))
                {
                    // Source code of CMS (false positive can be get for an applicaton placed over source code)
                    if (File.Exists(path + @"SettingsManager\SettingsProvider.csproj"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Returns path to root directory (containing Default.aspx).
        /// </summary>
        /// <param name="path">Path to the directory containing the CMS content. Could ends or not with backslash.</param>
        private static string GetPathToRoot(string path)
        {
            path = NormalizePath(path);

            if (IsSourceCode(path))
            {
                path += @"CMS\";
            }

            return path;
        }


        /// <summary>
        /// Returns path to web.config in given path
        /// </summary>
        private static string GetPathToWebConfig(string path)
        {
            path = GetPathToRoot(path);
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            return path + "web.config";
        }

        #endregion
    }
}
