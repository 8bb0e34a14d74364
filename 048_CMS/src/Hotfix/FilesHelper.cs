using System;
using System.Collections.Generic;
using System.IO;
using System.DirectoryServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Hotfix
{
    public class FilesHelper
    {
        #region "Properties"

        private static Regex mVersionReg = null;

        /// <summary>
        /// Version regular expression
        /// </summary>
        public static System.Text.RegularExpressions.Regex VersionReg
        {
            get
            {
                if (mVersionReg == null)
                {
                    mVersionReg = new System.Text.RegularExpressions.Regex("const string APP_VERSION = \"([^\"]+)\";");
                }

                return mVersionReg;
            }
            set
            {
                mVersionReg = value;
            }
        }

        #endregion

        #region "Public methods"

        public static string GetIISDirectory()
        {
            try
            {
                // Application root path
                string path = null;

                // Compare system version
                var os = Environment.OSVersion;
                if (os.Version.Major > 5)
                {
                    try
                    {
                        // Load assembly
                        Assembly assembly = Assembly.Load("Microsoft.Web.Administration, Version=7.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
                        if (assembly != null)
                        {
                            // Get types
                            var types = new[] { typeof(Int32) };
                            object[] args = new object[] { 0 };
                            var allTypes = assembly.GetExportedTypes();

                            // ServerManager type
                            var serverManagerType = allTypes.First(t => t.Name.Equals("ServerManager") && t.IsClass);
                            var sitesProperty = serverManagerType.GetProperty("Sites");

                            // SiteCollection type
                            Type siteCollectionType = allTypes.First(t => t.Name.Equals("SiteCollection") && t.IsClass);
                            var siteCountProperty = siteCollectionType.GetProperty("Count");
                            var siteIndexerProperty = siteCollectionType.GetProperty("Item", types);

                            // Site type
                            Type siteType = allTypes.First(t => t.Name.Equals("Site") && t.IsClass);
                            var applicationsProperty = siteType.GetProperty("Applications");

                            // ApplicationCollection type
                            Type applicationCollectionType = allTypes.First(t => t.Name.Equals("ApplicationCollection") && t.IsClass);
                            var applicationCountProperty = applicationCollectionType.GetProperty("Count");
                            var applicationIndexerProperty = applicationCollectionType.GetProperty("Item", types);

                            // Application type
                            Type applicationType = allTypes.First(t => t.Name.Equals("Application") && t.IsClass);
                            var virtualDirectoriesProperty = applicationType.GetProperty("VirtualDirectories");

                            // VirtualDirectoryCollection type
                            Type virtualDirectoryCollectionType = allTypes.First(t => t.Name.Equals("VirtualDirectoryCollection") && t.IsClass);
                            var virtualCountProperty = virtualDirectoryCollectionType.GetProperty("Count");
                            var virtualIndexerProductProperty = virtualDirectoryCollectionType.GetProperty("Item", types);

                            // VirtualDirectory type
                            Type virtualDirectoryType = allTypes.First(t => t.Name.Equals("VirtualDirectory") && t.IsClass);
                            var physicalPathProperty = virtualDirectoryType.GetProperty("PhysicalPath");

                            // Create instance of ServerManager
                            var serverManagerConstructor = serverManagerType.GetConstructor(Type.EmptyTypes);
                            var serverManager = serverManagerConstructor.Invoke(null);

                            // Get sites
                            var sites = sitesProperty.GetValue(serverManager, null);

                            // Get sites count
                            var siteCount = (Int32)siteCountProperty.GetValue(sites, null);

                            // Loop through all sites
                            for (int i = 0; i < siteCount; i++)
                            {
                                // Get site
                                var site = siteIndexerProperty.GetValue(sites, new object[] { i });

                                // Get applications
                                var applications = applicationsProperty.GetValue(site, null);

                                // Check if there is any application available
                                if ((int)applicationCountProperty.GetValue(applications, null) > 0)
                                {
                                    // Get first application
                                    var application = applicationIndexerProperty.GetValue(applications, args);

                                    // Get virtual directories
                                    var virtualDirectories = virtualDirectoriesProperty.GetValue(application, null);

                                    // Check if there is any virtual directory available
                                    if ((int)virtualCountProperty.GetValue(virtualDirectories, null) > 0)
                                    {
                                        // Get first virtual directory
                                        var virtualDirectory = virtualIndexerProductProperty.GetValue(virtualDirectories, args);

                                        // Get path to the application root
                                        path = physicalPathProperty.GetValue(virtualDirectory, null) as string;

                                        if (!String.IsNullOrEmpty(path))
                                        {
                                            return Environment.ExpandEnvironmentVariables(path);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Try get IIS6 path
                    string iisPath = GetIISPath("localhost");
                    using (DirectoryEntry iisRoot = GetIISRoot(iisPath))
                    {
                        if (iisRoot != null)
                        {
                            foreach (DirectoryEntry child in iisRoot.Children)
                            {
                                if (child.SchemaClassName == "IIsWebServer")
                                {
                                    // Find website on the root
                                    int serverId = Convert.ToInt32(child.Name);
                                    using (DirectoryEntry childWeb = new DirectoryEntry(String.Format("{0}/{1}/Root", iisPath, serverId)))
                                    {
                                        return childWeb.Properties["Path"].Value.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return String.Empty;
        }


        /// <summary>
        /// Prepares the root path, if path is in root of the source code, adds the \cms at the end
        /// </summary>
        /// <param name="path">Path to check</param>  
        public static string PrepareRootPath(string path)
        {
            path = path.TrimEnd('\\');
            if (IsSourceCode(path) && path.ToLowerInvariant().EndsWith("\\cms"))
            {
                path = Directory.GetParent(path).ToString();
            }

            return NormalizePath(path);
        }


        /// <summary>
        /// Makes the specified path absolute, therefore it combines it with the application path if needed.
        /// </summary>
        /// <param name="path">The path to transform</param>
        public static string MakePathAbsolute(string path)
        {
            path = path.Trim();

            if (!Path.IsPathRooted(path))
            {
                path = NormalizePath(Application.StartupPath) + path.TrimStart('\\');
            }

            return path.TrimEnd('\\');
        }


        /// <summary>
        /// Get .NET version of web application
        /// </summary>
        /// <param name="path">Path to check .NET version</param>  
        public static NETVersionEnum GetNetVersion(string path)
        {
            NETVersionEnum version = NETVersionEnum.None;
            if (Directory.Exists(path))
            {
                try
                {
                    // Load web.config
                    string versionString = GetNetVersionString(path);
                    return GetNetVersionEnum(versionString);
                }
                catch
                {
                }
            }
            return version;
        }


        /// <summary>
        /// Get .NET version string of web application from web.config(s)
        /// </summary>
        /// <param name="path">Path to check .NET version string</param>  
        public static string GetNetVersionString(string path)
        {
            if (File.Exists(GetPathToRoot(path) + "WebRole.cs")) {
                return "Azure";
            } else {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(GetPathToWebConfig(path));
                XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                manager.AddNamespace("ns", doc.DocumentElement.NamespaceURI);
                
                // Check the <compilers> node in system configuration
                string version = null;
                XmlNodeList compilers = doc.SelectNodes("//ns:configuration/ns:system.codedom/ns:compilers/ns:compiler/ns:providerOption[@name='CompilerVersion']", manager);
                foreach (XmlNode compiler in compilers) {
                    XmlAttribute value = compiler.Attributes["value"];
                    if (value != null) {
                        if (version != null) {
                            if (!version.Equals(value.Value)) {
                                version = null;
                                break;
                            }
                        }
                        version = value.Value;
                    }
                }
                if (version != null) {
                    return version.TrimStart('v');
                }
                
                // Check the <compilation> node in system.web configuration
                XmlNode node = doc.SelectSingleNode("//ns:configuration/ns:system.web/ns:compilation", manager);
                if (node != null) {
                    XmlAttribute attribute = node.Attributes["targetFramework"];
                    if (attribute != null && attribute.Value != null) {
                        version = attribute.Value;
                    }
                }
                if (version != null) {
                    return version.TrimStart('v');
                }
                
                // Check the <compilation> node in system.web configuration
                XmlNode compilation = doc.SelectSingleNode("//ns:configuration/ns:system.web/ns:compilation/ns:assemblies/ns:add[starts-with(@assembly,'System.Web.Extensions')]", manager);
                if (compilation != null) {
                    XmlAttribute attribute2 = compilation.Attributes["assembly"];
                    if (attribute2 != null && attribute2.Value != null) {
                        string attrValue = attribute2.Value.ToLowerInvariant();
                        int i = attrValue.IndexOf("version=");
                        if (i >= 0) {
                            i += 8;
                            if (i + 3 < attrValue.Length) {
                                return attrValue.Substring(i, 3);
                            }
                        }
                    }
                }
                return version;
            }
        }
        

        /// <summary>
        /// Get .NET version identcode
        /// </summary>
        /// <param name="version">Version string</param>  
        public static NETVersionEnum GetNetVersionEnum(string version)
        {
            NETVersionEnum nvEnum = NETVersionEnum.None;
            if (version != null)
            {
                if (version.Equals("4.5"))
                {
                    nvEnum = NETVersionEnum.Net45;
                }
                else if (version.Equals("4.0"))
                {
                    nvEnum = NETVersionEnum.Net40;
                }
                else if (version.Equals("3.5"))
                {
                    nvEnum = NETVersionEnum.Net35;
                }
                else if (version.Equals("2.0"))
                {
                    nvEnum = NETVersionEnum.Net20;
                }
                else if (version.Equals("Azure"))
                {
                    nvEnum = NETVersionEnum.Azure;
                }
                else if (version.Equals("1.0"))
                {
                    nvEnum = NETVersionEnum.Net20;
                }
            }
            return nvEnum;
        }

        /// <summary>
        /// Gets the hotfix source version
        /// </summary>
        public static string GetSourceVersion()
        {
            return GetHotfixMainVersion(HotfixHelper.GetPathToSql(Application.StartupPath));
        }


        /// <summary>
        /// Gets the hotfix source version
        /// </summary>
        public static int GetSourceHotfixVersion()
        {
            return GetHotfixVersion(HotfixHelper.GetPathToHotfixInfo(Application.StartupPath));
        }


        /// <summary>
        /// Gets the target (database) version
        /// </summary>
        public static int GetTargetHotfixVersion(string path)
        {
            // Get the target database file
            string file = GetPathToHotfixInfo(path);

            // Check if file for target database exist for defined path
            if (File.Exists(file))
            {
                return GetHotfixVersion(file);
            }

            return -1;
        }


        /// <summary>
        /// Normalize the path adding a trailing back slash
        /// </summary>
        /// <param name="path">Input path</param>
        public static string NormalizePath(string path)
        {
            return NormalizePath(path, true);
        }


        /// <summary>
        /// Normalize the path optionally adding a backlash at the end.
        /// </summary>
        /// <param name="path">Input path</param>
        /// <param name="includeBackslash">If true, ends the path with a backslash, otherwise not</param>
        public static string NormalizePath(string path, bool includeBackslash)
        {
            if (!String.IsNullOrEmpty(path))
            {
                path = path.TrimEnd('\\') + (includeBackslash ? "\\" : String.Empty);
            }
            else
            {
                path = String.Empty;
            }

            return path;
        }


        /// <summary>
        /// Checks if defined path is site source code
        /// </summary>
        /// <param name="path">Path to check</param>  
        public static bool IsSourceCode(string path)
        {
            path = NormalizePath(path);
            if (Directory.Exists(path))
            {
                // Check for project file
                if (Directory.Exists(path + @"..\SiteProvider"))
                {
                    if (File.Exists(path + @"..\SiteProvider\SiteProvider.csproj"))
                    {
                        return true;
                    }
                }
                else
                {
                    if (Directory.Exists(path + @"SiteProvider"))
                    {
                        if (File.Exists(path + @"SiteProvider\SiteProvider.csproj"))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Checks if defined path is web application code
        /// </summary>
        /// <param name="path"></param>
        public static bool IsWebApplication(string path)
        {
            path = GetPathToRoot(path);

            return !(Directory.Exists(path + "App_Code"));
        }


        /// <summary>
        /// Gets the path to root
        /// </summary>
        /// <param name="path">Root path</param>
        public static string GetPathToRoot(string path)
        {
            path = NormalizePath(path);

            if (IsSourceCode(path))
            {
                path += @"CMS\";
            }

            return path;
        }


        /// <summary>
        /// Gets the path to web.config file
        /// </summary>
        /// <param name="path">Root path</param>
        public static string GetPathToWebConfig(string path)
        {
            path = GetPathToRoot(path);

            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            return path + "web.config";
        }


        /// <summary>
        /// Gets the path to checksums file
        /// </summary>
        /// <param name="path">Root path</param>
        public static string GetPathToCheckSums(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }
            path = NormalizePath(path);

            return path + "checksum.txt";
        }


        /// <summary>
        /// Gets the path to App_Offline.htm file
        /// </summary>
        /// <param name="path">Root path</param>
        public static string GetPathToAppOffline(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            path = NormalizePath(path);

            return path + "App_Offline.htm";
        }


        /// <summary>
        /// Gets the path to hotfix info file
        /// </summary>
        /// <param name="path">Root path</param>
        public static string GetPathToHotfixInfo(string path)
        {
            path = GetPathToRoot(path);

            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            return path + @"App_Data\Install\hotfix.txt";
        }


        /// <summary>
        /// Gets the path to install files
        /// </summary> 
        /// <param name="path">Root path</param>
        public static string GetPathToInstallFolder(string path)
        {
            path = GetPathToRoot(path);
            return path + @"App_Data\Install";
        }


        /// <summary>
        /// Gets the path to instructions file
        /// </summary>
        /// <param name="path">Root path</param>
        public static string GetPathToInstructions(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            path = NormalizePath(path);

            return path + "Instructions.pdf";
        }

        /// <summary>
        /// Checks the basic directory structure
        /// </summary>
        /// <param name="path"></param>
        public static bool CheckKenticoVersion(string path)
        {
            path = GetPathToRoot(path);
            if (Directory.Exists(path))
            {
                // Define location where dll of specific version should exists
                string[] dlls = {
                    @"bin\CMS.DataEngine.dll",
                    @"bin\CMS.LicenseProvider.dll",
                    @"bin\CMS.FormEngine.dll"
                };

                // Check if all dlls exists
                foreach (string dll in dlls)
                {
                    if (!File.Exists(path + dll))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// Gets the target version
        /// </summary>
        /// <param name="targetPath">Target path</param>
        public static string GetTargetVersion(string targetPath)
        {
            if (targetPath != null)
            {
                string rootTargetPath = GetPathToRoot(targetPath);

                string pathToGHDll = NormalizePath(rootTargetPath) + @"bin\CMS.GlobalHelper.dll";

                if (File.Exists(pathToGHDll))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathToGHDll);
                    int majorPart = fvi.FileMajorPart;
                    int minorPart = fvi.FileMinorPart;

                    // Check version of version 5.5
                    if ((majorPart == 5) && (minorPart == 5))
                    {
                        string path = rootTargetPath + (FilesHelper.IsWebApplication(targetPath) ? "Global.asax.cs" : @"App_Code\Global.asax.cs");

                        if (File.Exists(path))
                        {
                            string content = File.ReadAllText(path);
                            var match = VersionReg.Match(content);
                            if (match.Success)
                            {
                                return match.Groups[1].Value;
                            }
                        }
                    }

                    // If version does not matched 5.5
                    return string.Format("{0}.{1}", majorPart, minorPart);
                }
            }

            return "";
        }


        /// <summary>
        /// Gets count of files in directory
        /// </summary>
        /// <param name="dir">The directory</param>
        public static int GetFilesCount(string dir, bool recursive)
        {
            if (!Directory.Exists(dir))
            {
                return 0;
            }
            else
            {
                string[] files = Directory.GetFiles(dir, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

                if (files != null)
                {
                    return files.Length;
                }
            }

            return 0;
        }


        /// <summary>
        /// Gets count of files in directory
        /// </summary>
        /// <param name="dir">The directory</param>
        public static int GetFilesCount(string dir, bool recursive, BackgroundWorker bw, DoWorkEventArgs e)
        {
            int filesCount = 0;

            if (!Directory.Exists(dir))
            {
                return filesCount;
            }

            try
            {
                string[] files = Directory.GetFiles(dir);
                if (files != null)
                {
                    filesCount = files.Length;
                }

                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return 0;
                }

                if (recursive)
                {
                    string[] folders = Directory.GetDirectories(dir);
                    if (folders != null)
                    {
                        foreach (string folder in folders)
                        {
                            filesCount += GetFilesCount(folder, recursive, bw, e);
                            if (bw.CancellationPending)
                            {
                                e.Cancel = true;
                                return 0;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return filesCount;
        }


        /// <summary>
        /// Replaces the markup attribute value in the particular file with a new value
        /// </summary>        
        /// <param name="inFile">Input file</param>        
        /// <param name="oldValue">Old attribute value</param>        
        /// <param name="newValue">New attribute value</param>
        private static string ReplaceMarkupAttrStr(string inFile, string oldValue, string newValue)
        {
            // Get the input file content
            StringBuilder fileContnet = new StringBuilder(File.ReadAllText(inFile));

            // Find and replace the attribute
            if ((fileContnet.Length > 0) && (!String.IsNullOrEmpty(oldValue)))
            {
                int index = fileContnet.ToString().IndexOf(oldValue, StringComparison.InvariantCultureIgnoreCase);
                if (index >= 0)
                {
                    fileContnet.Remove(index, oldValue.Length);
                    fileContnet.Insert(index, newValue);
                }
            }

            return fileContnet.ToString();
        }


        /// <summary>
        /// Changes the CodeBehind attribute to CodeFile in ASPX, ASCX and MASTER files
        /// </summary>
        /// <param name="inFile">Input file</param>
        public static string ChangeCodeBehindToCodeFileStr(string inFile)
        {
            return ReplaceMarkupAttrStr(inFile, "codebehind=\"", "CodeFile=\"");
        }

        /// <summary>
        /// Changes codefile attribute with new path
        /// </summary>
        /// <param name="sb">Content of file</param>
        /// <param name="pathToCodeFile">New path to codefile</param>
        /// <param name="attribute">Name of attribute</param>
        public static void ChangeCodefilePath(StringBuilder sb, string pathToCodeFile, string attribute)
        {
            // Find and replace patch to codefile
            int start = sb.ToString().IndexOf(attribute, StringComparison.InvariantCultureIgnoreCase);
            if (start >= 0)
            {
                start = start + attribute.Length + 1;
                int end = sb.ToString().IndexOf('\"', start);
                if (end >= 0)
                {
                    sb.Remove(start, end - start);
                    sb.Insert(start, pathToCodeFile);
                }
            }
        }

        /// <summary>
        /// Copy folder with subfolders and write info to BackgroundWorker
        /// </summary>
        /// <param name="sourceFolder">Source folder</param>
        /// <param name="destFolder">Target folder</param>  
        public static void CopyFolder(string sourceFolder, string destFolder, ref int counter, int total, BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }
                string[] files = Directory.GetFiles(sourceFolder);

                string filename;
                string destFile;
                foreach (string file in files)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    filename = Path.GetFileName(file);
                    destFile = Path.Combine(destFolder, filename);
                    File.Copy(file, destFile, true);
                    worker.ReportProgress(++counter * 100 / total);
                }

                string[] folders = Directory.GetDirectories(sourceFolder);

                string tmpFoldername;
                foreach (string folder in folders)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    tmpFoldername = Path.GetFileName(folder);
                    destFile = Path.Combine(destFolder, tmpFoldername);
                    CopyFolder(folder, destFile, ref counter, total, worker, e);
                }
            }
        }


        /// <summary>
        /// Increment name of file - add number at the end of filename
        /// </summary>
        /// <param name="path">Path to filename</param>
        public static string IncrementFileName(string path)
        {
            // Check if path is defined
            if ((String.IsNullOrEmpty(path)) || (!File.Exists(path)))
            {
                return path;
            }

            path = path.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            for (int i = 0; i < 1000; i++)
            {
                if (!File.Exists(path + i))
                {
                    return path + i;
                }
            }

            return path;
        }

        /// <summary>
        /// Check if file "App_Offline.htm" is in use with hotfix
        /// </summary>
        /// <param name="targetPath">Path to application</param>
        public static bool AppOfflineInUse(string targetPath)
        {
            targetPath = FilesHelper.GetPathToRoot(targetPath);
            return File.Exists(targetPath + "App_Offline.htm");
        }

        /// <summary>
        /// Check if file "App_Offline.htm" has been renamed after hotfix installation
        /// </summary>
        /// <param name="targetPath">Path to application</param>
        public static bool RenamedAppOffline(string targetPath)
        {
            targetPath = FilesHelper.GetPathToRoot(targetPath);
            return File.Exists(targetPath + "App_Offline.htm_");
        }


        /// <summary>
        /// Gets the path to log file for defined path
        /// </summary>
        /// <param name="path">Path to check</param>
        public static string GetPathToLogFile(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            path = GetPathToRoot(path);

            return path + @"App_Data\log.txt";
        }


        /// <summary>
        /// Gets the path to modify files file for defined path
        /// </summary>
        /// <param name="path">Path to check</param>
        public static string GetPathToModFile(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            path = GetPathToRoot(path);

            return path + @"App_Data\modified.txt";
        }


        /// <summary>
        /// Convert site from WebSite model to WebApplication Project model.
        /// </summary>
        /// <param name="folderPath">Path of the root folder.</param>
        public static void ConvertToProject(string folderPath)
        {
            // Remove old designer classes
            FilesHelper.RemoveFiles(folderPath, "*.designer.cs");

            // Move folders
            FilesHelper.MoveFileDir(folderPath + @"\Old_App_Code", folderPath + @"\App_Code");
            FilesHelper.MoveFileDir(folderPath + @"\Old_App_WebReferences", folderPath + @"\App_WebReferences");
            FilesHelper.MoveFileDir(folderPath + @"\Controllers", folderPath + @"\App_Code\Controllers");

            // Delete
            FilesHelper.DeleteFile(folderPath + @"\bin\CMSApp.dll");
            FilesHelper.DeleteFile(folderPath + @"\bin\CMSAppAppCode.dll");
            FilesHelper.DeleteFile(folderPath + @"\WebApp.sln");
            FilesHelper.DeleteFile(folderPath + @"\CMSApp_AppCode.csproj");
            FilesHelper.DeleteFile(folderPath + @"\CMSApp.csproj");
            FilesHelper.DeleteFile(folderPath + @"\Net40_CMSApp.csproj");

            FilesHelper.ChangeCodeBehindToCodeFile(folderPath);

            // CMSModules\Ecommerce\CMSPages\ProductList
            FilesHelper.MoveFileDir(folderPath + @"\CMSModules\Ecommerce\CMSPages\ProductList.cs", folderPath + @"\App_Code\CMSModules\Ecommerce\ProductList.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSModules\Ecommerce\CMSPages\ProductList.asmx", "~/App_Code/CMSModules/Ecommerce/ProductList.cs", @"codebehind=");

            // CMSModules\Content\FormControls\Tags\TagSelectorService
            FilesHelper.MoveFileDir(folderPath + @"\CMSModules\Content\FormControls\Tags\TagSelectorService.cs", folderPath + @"\App_Code\CMSPages\TagSelectorService.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSModules\Content\FormControls\Tags\TagSelectorService.asmx", "~/App_Code/CMSPages/TagSelectorService.cs", @"codebehind=");

            // CMSModules\Content\CMSPages\MultiFileUploader
            FilesHelper.MoveFileDir(folderPath + @"\CMSModules\Content\CMSPages\MultiFileUploader.ashx.cs", folderPath + @"\App_Code\CMSModules\Content\CMSPages\MultiFileUploader.ashx.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSModules\Content\CMSPages\MultiFileUploader.ashx", "~/App_Code/CMSModules/Content/CMSPages/MultiFileUploader.ashx.cs", @"codebehind=");

            // CMSModules\Forums\CMSPages\MultiFileUploader
            FilesHelper.MoveFileDir(folderPath + @"\CMSModules\Forums\CMSPages\MultiFileUploader.ashx.cs", folderPath + @"\App_Code\CMSModules\Forums\CMSPages\MultiFileUploader.ashx.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSModules\Forums\CMSPages\MultiFileUploader.ashx", "~/App_Code/CMSModules/Forums/CMSPages/MultiFileUploader.ashx.cs", @"codebehind=");

            // CMSModules\MediaLibrary\CMSPages\MultiFileUploader
            FilesHelper.MoveFileDir(folderPath + @"\CMSModules\MediaLibrary\CMSPages\MultiFileUploader.ashx.cs", folderPath + @"\App_Code\CMSModules\MediaLibrary\CMSPages\MultiFileUploader.ashx.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSModules\MediaLibrary\CMSPages\MultiFileUploader.ashx", "~/App_Code/CMSModules/MediaLibrary/CMSPages/MultiFileUploader.ashx.cs", @"codebehind=");

            // CMSPages\WebService.asmx
            FilesHelper.MoveFileDir(folderPath + @"\CMSPages\WebService.cs", folderPath + @"\App_Code\CMSPages\WebService.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSPages\WebService.asmx", "~/App_Code/CMSPages/WebService.cs", @"codebehind=");

            // CMSPages\GetResource.ashx
            FilesHelper.MoveFileDir(folderPath + @"\CMSPages\GetResource.ashx.cs", folderPath + @"\App_Code\CMSPages\GetResource.ashx.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\CMSPages\GetResource.ashx", "~/App_Code/CMSPages/GetResource.ashx.cs", @"codebehind=");

            //Global.asax
            FilesHelper.MoveFileDir(folderPath + @"\Global.asax.cs", folderPath + @"\App_Code\Global.asax.cs");
            FilesHelper.ChangeCodefilePath(folderPath + @"\Global.asax", "~/App_Code/Global.asax.cs", @"codebehind=");
        }


        /// <summary>
        /// Move file/directory to different folder
        /// </summary>
        /// <param name="pathFrom">Old path</param>
        /// <param name="pathTo">New path</param>
        private static void MoveFileDir(string pathFrom, string pathTo)
        {
            try
            {
                if (File.Exists(pathFrom))
                {
                    string fileName = Path.GetFileName(pathTo);
                    string pathToDir = Path.GetDirectoryName(pathTo.Remove(pathTo.Length - fileName.Length));

                    if (!Directory.Exists(pathToDir))
                    {
                        Directory.CreateDirectory(pathToDir);
                    }

                    File.Move(pathFrom, pathTo);
                }
                else if (Directory.Exists(pathFrom))
                {
                    // Check if target folder exists
                    if (Directory.Exists(pathTo))
                    {
                        // Move directories
                        string[] dirs = Directory.GetDirectories(pathFrom);
                        if ((dirs != null) && (dirs.Length > 0))
                        {
                            foreach (string dir in dirs)
                            {
                                MoveFileDir(dir, Path.Combine(pathTo, Path.GetFileName(dir)));
                            }
                        }

                        // Merge files
                        string[] files = Directory.GetFiles(pathFrom);
                        if ((files != null) && (files.Length > 0))
                        {
                            foreach (string file in files)
                            {
                                MoveFileDir(file, Path.Combine(pathTo, Path.GetFileName(file)));
                            }
                        }

                        // Delete old directory with source
                        Directory.Delete(pathFrom, false);
                    }
                    else
                    {
                        Directory.Move(pathFrom, pathTo);
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Copy directory with all files and sub-directories
        /// </summary>
        /// <param name="pathFrom">Source path</param>
        /// <param name="pathTo">Target path</param>
        public static void CopyFolders(string pathFrom, string pathTo)
        {
            try
            {
                // Copy file structure
                List<string> list = new List<string>();
                list.AddRange(Directory.GetFiles(pathFrom, "*", SearchOption.AllDirectories));
                foreach (string file in list)
                {
                    if (!file.EndsWith(@"checksum.txt"))
                    {
                        string newFile = String.Format("{0}{1}", pathTo, file.Substring(pathFrom.Length));
                        string dir = Path.GetDirectoryName(newFile);
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        File.Copy(file, newFile, true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changes aspx given attribute to codefile page
        /// </summary>
        /// <param name="pathToApsx">Path to aspx page</param>
        /// <param name="pathToCodeFile">Path to match codefile page</param>
        /// <param name="attribute">Name of attribute</param>
        private static void ChangeCodefilePath(string pathToAspx, string pathToCodeFile, string attribute)
        {
            if (!String.IsNullOrEmpty(attribute))
            {
                if (File.Exists(pathToAspx))
                {
                    string file = File.ReadAllText(pathToAspx);
                    int startIndex = file.ToLower().IndexOf(attribute.ToLower());

                    if (startIndex >= 0)
                    {
                        startIndex += attribute.Length + 1;
                        int endIndex = file.IndexOf('"', startIndex);
                        if (endIndex >= 0)
                        {
                            // Fix files
                            pathToAspx = pathToAspx.Replace("\\\\", "\\");
                            file = file.Remove(startIndex, endIndex - startIndex).Insert(startIndex, pathToCodeFile);

                            File.WriteAllText(pathToAspx, file);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the CodeBehind attribute to CodeFile in ASPX, ASCX and MASTER files in a directory including all subdirectories.
        /// </summary>
        /// <param name="path">Input directory to update.</param>
        public static void ChangeCodeBehindToCodeFile(string path)
        {
            if (File.Exists(path))
            {
                ChangeCodeBehindToCodeFile(path, path);
            }
            else if (Directory.Exists(path))
            {
                // Define extensions to replace
                string[] extensions = { "*.ascx", "*.aspx", "*.master", "*.ascx.export", "*.aspx.export", "*.master.export" };
                foreach (string ext in extensions)
                {
                    string[] files = Directory.GetFiles(path, ext);
                    if ((files != null) && (files.Length > 0))
                    {
                        foreach (string file in files)
                        {
                            // Replace the code behind
                            ChangeCodeBehindToCodeFile(file, file);
                        }
                    }
                }

                // Call recursively for all sub-directories
                string[] dirs = Directory.GetDirectories(path);
                if ((dirs != null) && (dirs.Length > 0))
                {
                    foreach (string dir in dirs)
                    {
                        ChangeCodeBehindToCodeFile(dir);
                    }
                }
            }
        }


        /// <summary>
        /// Changes the CodeBehind attribute to CodeFile in ASPX, ASCX and MASTER files
        /// </summary>
        /// <param name="inFile">Input file</param>        
        /// <param name="outFile">Output file</param>
        private static void ChangeCodeBehindToCodeFile(string inFile, string outFile)
        {
            ReplaceMarkupAttr(inFile, outFile, "codebehind=\"", "CodeFile=\"");
        }


        /// <summary>
        /// Replaces the markup attribute value in the particular file with a new value
        /// </summary>        
        /// <param name="inFile">Input file</param>        
        /// <param name="outFile">Oitput file</param>      
        /// <param name="oldValue">Old attribute value</param>        
        /// <param name="newValue">New attribute value</param>
        private static void ReplaceMarkupAttr(string inFile, string outFile, string oldValue, string newValue)
        {
            bool fileChanged = false;

            // Get the input file content
            StringBuilder fileContnet = new StringBuilder(File.ReadAllText(inFile));

            // Find and replace the attribute
            if ((fileContnet.Length > 0) && (!String.IsNullOrEmpty(oldValue)))
            {
                int index = fileContnet.ToString().IndexOf(oldValue, StringComparison.InvariantCultureIgnoreCase);
                if (index >= 0)
                {
                    fileContnet.Remove(index, oldValue.Length);
                    fileContnet.Insert(index, newValue);
                    fileChanged = true;                    
                }
            }

            // Write the changed file
            if (fileChanged || (inFile != outFile))
            {
                File.WriteAllText(outFile, fileContnet.ToString());
            }
        }


        /// <summary>
        /// Remove files from folder (subfolders included).
        /// </summary>
        /// <param name="folderPath">Source path for .</param>
        /// <param name="searchPattern">Searching pattern.</param>
        public static void RemoveFiles(string folderPath, string searchPattern)
        {
            var files = Directory.GetFiles(folderPath, searchPattern, SearchOption.AllDirectories);
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }


        /// <summary>
        /// Remove files from folder (subfolders included).
        /// </summary>
        /// <param name="folderPath">Source path for .</param>        
        public static void RemoveFolder(string folderPath)
        {
            RemoveFolder(folderPath, true);
        }


        /// <summary>
        /// Remove files from folder (subfolders included).
        /// </summary> 
        /// <param name="folderPath">Source path for .</param>  
        /// <param name="recursive">True for remove also content of subfolders</param>     
        public static void RemoveFolder(string folderPath, bool recursive)
        {
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, recursive);
            }
        }


        /// <summary>
        /// Remove file.
        /// </summary>
        /// <param name="filePath">Path of file to remove.</param>
        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        #endregion


        #region "Private methods"


        /// <summary>
        /// Returns the IIS path from a domain name
        /// </summary>
        /// <param name="domainName">Domain name</param>
        private static string GetIISPath(string domainName)
        {
            return "IIS://" + domainName + "/W3SVC";
        }


        /// <summary>
        /// Returns the IIS root node of the selected server
        /// </summary>
        /// <param name="path">IIS root node path</param>
        private static DirectoryEntry GetIISRoot(string path)
        {
            DirectoryEntry directoryEntry = null;

            try
            {
                directoryEntry = new DirectoryEntry(path);
            }
            catch
            {
            }

            return directoryEntry;
        }


        private static int GetHotfixVersion(string path)
        {
            // Check if file from prescribed path exist
            if (!File.Exists(path))
            {
                throw new Exception(ResHelper.GetString("stepmodifyfolder.missinghotfix"));
            }

            // Read source version
            StreamReader din = new StreamReader(path);
            string currentVersion = din.ReadLine();
            din.Close();

            try
            {
                return Int32.Parse(currentVersion);
            }
            catch (Exception ex)
            {
                // Inform user about error
                throw new Exception(string.Format(ResHelper.GetString("stepmodifyfolder.readingversionfailed"), ex.Message), ex);
            }
        }


        private static string GetHotfixMainVersion(string path)
        {
            // Get the hotfix file
            string file = null;

            // Check directory
            if (File.Exists(path))
            {
                file = path;
            }
            else
            {
                // Get the first file with SQL extension
                string[] files = Directory.GetFiles(path, "*.sql");
                if ((files != null) && (files.Length > 0))
                {
                    file = files[0];
                }
            }

            // Get the main version
            if (!String.IsNullOrEmpty(file))
            {
                // HOTFIX
                Regex hfReg = new Regex(@"hotfix_([^_]+)_\d+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Match match = hfReg.Match(Path.GetFileNameWithoutExtension(file));
                if (match.Success)
                {
                    string tmpVersion = match.Groups[1].Value;
                    if (!String.IsNullOrEmpty(tmpVersion) && (tmpVersion.Length > 1))
                    {
                        return String.Format("{0}.{1}", tmpVersion[0], tmpVersion.Substring(1));
                    }
                }

                // UPGRADE
                Regex upReg = new Regex(@"upgrade_([^_]+)_([^_]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                match = upReg.Match(Path.GetFileNameWithoutExtension(file));
                if (match.Success)
                {
                    string from = match.Groups[1].Value;
                    string to = match.Groups[2].Value;
                    return String.Format("{0}.{1}", from, to).ToUpperInvariant();
                }
            }

            return String.Empty;
        }

        #endregion
    }
}
