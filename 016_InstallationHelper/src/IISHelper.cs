/*
 * Reads and changes local IIS configuration for an installer. It lists web sites and their ports,
 * creates and deletes virtual directories and application pools, checks ISAPI/CGI restrictions for
 * aspnet_isapi.dll, reads an application's pipeline mode, finds installed .NET Framework versions
 * in the registry and reports whether the W3SVC service runs. Two methods, GetWebSites and
 * GetIISDirectory, branch on IsIIS7. Each uses Microsoft.Web.Administration's ServerManager when
 * it is true, and otherwise ADSI DirectoryEntry paths built by GetIISPath. Every other method is
 * tied to one IIS generation by its suffix, so callers choose between the IIS6 and IIS7 variants
 * themselves. The two name-finding methods and CreateApplicationPool share one uniqueness rule:
 * they call IncrementCounter in a loop until no clash remains. Static state is shared by all
 * callers: cached OS and runtime version values, the CreateAppPool flag, and the Ports table,
 * which GetWebSites clears and refills on each call.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.DirectoryServices;
using System.Collections.Generic;

using Microsoft.Win32;

using Microsoft.Web.Administration;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace InstallationHelper
{
    /// <summary>
    /// Class that encapsulates IIS from installation/configuration purposes.
    /// <remarks>Not intended to use only in InstallationHelper tool</remarks>
    /// </summary>
    public static class IISHelper
    {
        #region Other methods 

        /// <summary>
        /// Cache for IsIIS7; it stays null until the first read, after which the OS check is not
        /// repeated for the life of the process.
        /// </summary>
        private static bool? mIsIIS7 = null;
        /// <summary>
        /// Determines whether current IIS is IIS7.
        /// </summary>
        public static bool IsIIS7
        {
            get
            {
                if (mIsIIS7 == null)
                {
                    OperatingSystem osInfo = Environment.OSVersion;
                    // Any Windows major version above 5 counts as IIS 7 or later, so 6 and 10 both
                    // give true and 5 gives false; the result decides between ServerManager and
                    // ADSI in GetWebSites and GetIISDirectory.
                    mIsIIS7 = (osInfo.Version.Major > 5);
                }

                return Convert.ToBoolean(mIsIIS7);
            }
        }


        /// <summary>
        /// Determines whether current OS is 64-bit.
        /// </summary>
        public static bool Is64bitPlatform
        {
            get
            {
                // True when this process is itself 64-bit (8-byte pointers), or when it is a
                // 32-bit process under WOW64, where Windows sets PROCESSOR_ARCHITEW6432.
                return ((IntPtr.Size == 8) || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")));
            }
        }


        //Indicates whether create app pool while installing new Kentico
        private static bool mCreateAppPool = true;

        /// <summary>
        /// Indicates whether app pool should be created while installing new Kentico.
        /// </summary>
        public static bool CreateAppPool
        {
            get
            {
                return mCreateAppPool;
            }

            set
            {
                mCreateAppPool = value;
            }
        }


        //Holds ports of sites
        private static Hashtable mPorts = null;

        /// <summary>
        /// Gets hastable with ports of sites fetched by GetWebSites method call.
        /// </summary>
        public static Hashtable Ports
        {
            get
            {
                // Created lazily on first access and shared by every caller; GetWebSites clears
                // it, so its contents reflect only the latest call.
                return mPorts ?? (mPorts = new Hashtable());
            }
        }


        private static string mShortActualVersion = null;

        /// <summary>
        /// Gets short version of .NET.
        /// </summary>
        public static string ShortActualVersion
        {
            get
            {
                // Built once from the runtime's Environment.Version, so a runtime reporting
                // 4.0.30319 gives "4.0".
                return mShortActualVersion ?? (mShortActualVersion = Environment.Version.Major + "." + Environment.Version.Minor);
            }
        }


        private static string mActualVersion = null;

        /// <summary>
        /// Gets version of .NET.
        /// </summary>
        public static string ActualVersion
        {
            get
            {
                // Appends the build number to the short form, so the same runtime gives
                // "4.0.30319".
                return mActualVersion ?? (mActualVersion = ShortActualVersion + "." + Environment.Version.Build);
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Returns site names and paths for the given IIS version.
        /// </summary>
        /// <param name="domainName">Name of the domain</param>
        public static DataTable GetWebSites(string domainName)
        {
            // Each row pairs a site's display name with a locator whose meaning depends on the
            // branch: the numeric site Id under IIS 7, the ADSI path of the site entry otherwise.
            DataTable sitesTable = new DataTable();
            sitesTable.Columns.Add("SiteName", typeof(string));
            sitesTable.Columns.Add("IISPath", typeof(string));

            // Cleared first so ports from an earlier call or another domain do not linger;
            // Hashtable.Add would also throw on a name that is already present.
            Ports.Clear();

            // IIS 7.0
            if (IsIIS7)
            {
                using (ServerManager serverManager = new ServerManager())
                foreach (Site site in serverManager.Sites)
                {
                    DataRow nRow = sitesTable.NewRow();

                    string name = site.Name;
                    nRow["SiteName"] = name;
                    // The numeric site Id fills IISPath here, so consumers cannot treat this
                    // column as an ADSI path on IIS 7.
                    nRow["IISPath"] = site.Id;

                    sitesTable.Rows.Add(nRow);

                    // Get port from bindings
                    string port = "80";

                    // Only the first binding is read; a site without bindings keeps the default
                    // "80".
                    if (site.Bindings.Count > 0)
                    {
                        string portSite = site.Bindings[0].BindingInformation;

                        try
                        {
                            port = portSite.Substring(portSite.IndexOf(":") + 1);
                            port = port.Substring(0, port.LastIndexOf(":"));

                            // The conversion only validates. Text that is not an integer, or a
                            // string with no second colon (where Substring gets a length of -1),
                            // lands in the catch and falls back to "80".
                            Convert.ToInt32(port);
                        }
                        catch
                        {
                            port = "80";
                        }
                    }

                    Ports.Add(name, port);
                }
            }
            // Other IIS versions
            else
            {
                // The root entry's children are the ADSI nodes under the W3SVC service of the
                // given domain.
                DirectoryEntry IISRoot = GetIISRoot(GetIISPath(domainName));

                if (IISRoot == null)
                {
                    // Raised only when GetIISRoot returned null, which happens when the
                    // DirectoryEntry constructor itself threw.
                    throw new Exception("[IISHelper.GetWebSites]: Couldn't access root node.");
                }

                foreach (DirectoryEntry site in IISRoot.Children)
                {
                    System.DirectoryServices.PropertyCollection sitePropertyCollection = site.Properties;

                    try
                    {
                        // An entry without a ServerComment has a null Value, so ToString throws
                        // and the empty catch below skips that child; blank comments are skipped
                        // explicitly.
                        if (sitePropertyCollection["ServerComment"].Value.ToString().Trim() != string.Empty)
                        {
                            DataRow nRow = sitesTable.NewRow();

                            string siteName = (String)sitePropertyCollection["ServerComment"].Value;
                            nRow["SiteName"] = siteName;
                            nRow["IISPath"] = site.Path;

                            sitesTable.Rows.Add(nRow);

                            // Site name rule pass
                            if ((site.SchemaClassName == "IIsWebServer") && (site.Properties["ServerComment"][0].ToString().ToLower() == siteName.ToLower()))
                            {
                                // Only the first ServerBindings value is used; values look like
                                // ":80:" or "address:80:host".
                                string portSite = site.Properties["ServerBindings"][0].ToString();
                                string port = "80";

                                // Get port from bindings
                                try
                                {
                                    // Trim strips colons at both ends only, so ":8080:" becomes
                                    // "8080", while ":80:host" becomes "80:host", fails ToInt32
                                    // and falls back to "80".
                                    port = portSite.Trim(':');
                                    Convert.ToInt32(port);
                                }
                                catch
                                {
                                    port = "80";
                                }

                                // A repeated site name makes Hashtable.Add throw; the empty catch
                                // around the entry absorbs it, after the row has already been
                                // added to the table.
                                Ports.Add(siteName, port);
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Every child entry is closed, whether it was used, skipped or failed.
                        site.Close();
                    }
                }

                IISRoot.Close();
            }

            // Rows appear in the order in which IIS enumerates its sites.
            return sitesTable;
        }


        /// <summary>
        /// Returns null instead of throwing when the constructor fails. DirectoryEntry binds to
        /// ADSI on first use, so a bad path may only fail later, when Children or Properties are
        /// read.
        /// </summary>
        private static DirectoryEntry GetIISRoot(string path)
        {
            DirectoryEntry root = null;

            try
            {
                // Get the IIS 6.0 root node
                root = new DirectoryEntry(path);
            }
            catch
            {
            }

            return root;
        }


        private static string GetIISPath(string domainName)
        {
            return "IIS://" + domainName + "/W3SVC";
        }


        /// <summary>
        /// Returns the installed directory for the IIS application.
        /// </summary>
        public static string GetIISDirectory()
        {
            // Any exception on either branch is swallowed and ends in the empty-string result.
            try
            {
                if (IsIIS7)
                {
                    // Sites are scanned in configuration order. The first site whose first
                    // application has a first virtual directory with a non-null physical path
                    // wins.
                    using (ServerManager srv = new ServerManager())
                    foreach (Site site in srv.Sites)
                    {
                        ApplicationCollection appCollection = site.Applications;
                        if (appCollection.Count > 0)
                        {
                            VirtualDirectoryCollection directories = appCollection[0].VirtualDirectories;
                            if (directories.Count > 0)
                            {
                                string path = directories[0].PhysicalPath;
                                if (path != null)
                                {
                                    // Stored paths may contain variables such as %SystemDrive%,
                                    // which are expanded into a usable disk path.
                                    return Environment.ExpandEnvironmentVariables(path);
                                }
                            }
                        }
                    }
                }
                else
                {                    
                    string IISpath = GetIISPath("localhost");

                    using (DirectoryEntry IISRoot = GetIISRoot(IISpath))
                    if (IISRoot != null)
                    {
                        foreach (DirectoryEntry site in IISRoot.Children)
                        {
                            // The using disposes each child after it is checked, including the one
                            // the method returns from.
                            using (site)
                            if (site.SchemaClassName == "IIsWebServer")
                            {
                                // IIS 6 site entries are named by their numeric ID, so a child
                                // named "1" leads to IISpath/1/Root; a non-numeric name throws and
                                // ends in the empty result.
                                int siteID = Convert.ToInt32(site.Name);

                                // Returns the Path of the first web server's root virtual
                                // directory; the loop never looks past that first IIsWebServer
                                // entry.
                                using (DirectoryEntry debDir = new DirectoryEntry(IISpath + "/" + siteID + "/Root"))
                                return debDir.Properties["Path"].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch { }

            // An empty string means either nothing was found or something failed; callers cannot
            // tell these two cases apart.
            return string.Empty;
        }


        /// <summary>
        /// Creates new IIS 6.0 virtual directory.
        /// </summary>
        /// <param name="IISpath">Path to the IIS.</param>
        /// <param name="diskPath">Path on a disk where installation process will proceed.</param>
        /// <param name="virtdirName">Name of the web site.</param>
        public static void CreateVDIIS6(string IISpath, string diskPath, string virtdirName)
        {
            // Both entries are declared outside the try so the finally can close whichever were
            // created; unlike DeleteVDIIS6, exceptions are not caught here and reach the caller.
            DirectoryEntry rootEntry = null;
            DirectoryEntry childEntry = null;

            try
            {
                rootEntry = new DirectoryEntry(IISpath + "/Root");
                DirectoryEntries vdirs = rootEntry.Children;

                // The new child takes the schema class of Root itself. It is committed at once so
                // it exists in the metabase before its properties are written.
                childEntry = vdirs.Add(virtdirName, rootEntry.SchemaClassName);
                childEntry.CommitChanges();

                // The folder is created when missing, before Path is pointed at it.
                if (!Directory.Exists(diskPath))
                {
                    Directory.CreateDirectory(diskPath);
                }

                // Set IIS metabase properties
                childEntry.Properties["Path"].Value = diskPath;
                // Read and script access on, write and directory browsing off, anonymous plus NTLM
                // authentication enabled, and default documents tried in the listed order.
                childEntry.Properties["AccessRead"][0] = true;
                childEntry.Properties["AccessWrite"][0] = false;
                childEntry.Properties["AccessScript"][0] = true;
                childEntry.Properties["AuthAnonymous"][0] = true;
                childEntry.Properties["AnonymousPasswordSync"][0] = true;
                childEntry.Properties["AuthNTLM"][0] = true;
                childEntry.Properties["EnableDirBrowsing"][0] = false;
                childEntry.Properties["EnableDefaultDoc"][0] = true;
                childEntry.Properties["DefaultDoc"][0] = "default.aspx,default.htm,default.asp,index.htm,iisstart.asp";

                // AppCreate runs on the already committed entry; the property values above are
                // saved together with the friendly name by the final CommitChanges.
                childEntry.Invoke("AppCreate", true);

                childEntry.Properties["AppFriendlyName"][0] = virtdirName;
                childEntry.CommitChanges();
            }
            finally
            {
                if (childEntry != null)
                {
                    childEntry.Close();
                }

                if (rootEntry != null)
                {
                    rootEntry.Close();
                }
            }
        }


        /// <summary>
        /// Deletes IIS 6.0 virtual directory.
        /// </summary>
        /// <param name="IISpath">Path to the IIS.</param>
        /// <param name="virtdirName">Name of the web site.</param>
        public static void DeleteVDIIS6(string IISpath, string virtdirName)
        {
            DirectoryEntry rootEntry = null;

            // Every failure, including an unreachable site path, is swallowed, so the caller gets
            // no signal whether anything was removed.
            try
            {
                rootEntry = new DirectoryEntry(IISpath + "/Root");
                DirectoryEntries vdirs = rootEntry.Children;

                foreach (DirectoryEntry vdir in vdirs)
                {
                    // Names are compared case-insensitively, so "CMS" removes "cms"; each matching
                    // child is deleted and the deletion committed at once.
                    if (vdir.Name.ToLower() == virtdirName.ToLower())
                    {
                        // The parent performs the deletion through ADSI's Delete method, given the
                        // child's schema class and name.
                        rootEntry.Invoke("Delete", new[] { vdir.SchemaClassName, vdir.Name });
                        rootEntry.CommitChanges();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (rootEntry != null)
                {
                    rootEntry.Close();
                }
            }
        }


        /// <summary>
        /// Returns unique virtual directory name for IIS 6.0.
        /// </summary>
        /// <param name="IISpath">Path to the IIS.</param>
        /// <param name="dirName">Name of the web site.</param>
        public static string GetVirtualDirectoryNameForIIS6(string IISpath, string dirName)
        {
            // Each clash passes the name through IncrementCounter. With "cms" and "cms_1" taken,
            // the loop tries "cms_1", then "cms_2", and returns "cms_2".
            while (VirtualDirectoryExistsIIS6(IISpath, dirName))
            {
                dirName = IncrementCounter(dirName);
            }

            return dirName;
        }


        /// <summary>
        /// Indicates whether virtual directory exists.
        /// </summary>
        /// <param name="IISpath">IIS path.</param>
        /// <param name="virtName">Directory name.</param>
        public static bool VirtualDirectoryExistsIIS6(string IISpath, string virtName)
        {
            try
            {
                // Binding to IISpath/Root/virtName fails for a missing entry, which lands in the
                // catch and yields false; a reachable entry counts only if its Name equals
                // virtName exactly.
                using (DirectoryEntry entry = new DirectoryEntry(IISpath + "/Root/" + virtName))
                return entry.Name == virtName;
            }
            catch
            {
            }

            return false;
        }


        /// <summary>
        /// Increments given string.
        /// </summary>
        /// <param name="str">String to increment</param>
        private static string IncrementCounter(string str)
        {
            // Null is treated as empty, so it yields "_1".
            if (str == null)
            {
                str = "";
            }

            int oldCounter = 1;

            // Only the text after the last underscore is treated as a counter.
            int oldCounterIndex = str.LastIndexOf('_');
            if (oldCounterIndex >= 0)
            {
                // For "cms_4" the index is 3 and the extracted text is "4".
                string oldCounterString = str.Substring(oldCounterIndex + 1, str.Length - oldCounterIndex - 1);
                // "cms_4" parses to 4, the suffix is removed at the underscore, and the result is
                // "cms_5".
                if (int.TryParse(oldCounterString, out oldCounter))
                {
                    oldCounter++;
                    str = str.Remove(oldCounterIndex);
                }
                else
                {
                    // A failed TryParse sets the out value to 0, so it is reset to 1 and the whole
                    // string is kept: "my_site" becomes "my_site_1" and "cms_" becomes "cms__1".
                    oldCounter = 1;

                }
            }

            // Without any underscore the counter stays 1, so "cms" becomes "cms_1".
            return (str + "_" + oldCounter.ToString());
        }


        /// <summary>
        /// Indicates whether virtual directory exist.
        /// </summary>
        /// <param name="dirName">Directory name.</param>
        /// <param name="siteName">Web site name.</param>
        public static bool VirtualDirectoryExistIIS7(string dirName, string siteName)
        {
            // A null or empty name reports false, so GetVirtualDirectoryNameForIIS7 returns such a
            // name unchanged.
            if (string.IsNullOrEmpty(dirName))
            {
                return false;
            }

            using (ServerManager serverManager = new ServerManager())
            {
                // A site name that is not found also yields false rather than an error.
                Site site = serverManager.Sites[siteName];
                if (site != null)
                {
                    foreach (Microsoft.Web.Administration.Application app in site.Applications)
                    {
                        // Compared case-insensitively with a leading slash, so "cms" matches
                        // "/CMS" but not the nested "/shop/cms".
                        if (string.Compare(app.Path, "/" + dirName, true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Returns virtual directory name for IIS 7.
        /// </summary>
        /// <param name="dirName">Directory name.</param>
        /// <param name="siteName">Web site name.</param>
        public static string GetVirtualDirectoryNameForIIS7(string dirName, string siteName)
        {
            // Same suffix rule as the IIS 6 variant, but checked against the site's applications
            // instead of metabase entries.
            while (VirtualDirectoryExistIIS7(dirName, siteName))
            {
                dirName = IncrementCounter(dirName);
            }

            return dirName;
        }


        /// <summary>
        /// Creates new IIS 7.0 virtual directory.
        /// </summary>
        /// <param name="siteName">Name of the IIS site.</param>
        /// <param name="diskPath">Path on a disk where installation process will proceed.</param>
        /// <param name="virtdirName">Name of the web site.</param>
        /// <param name="createAppPool">Whether create new app pool.</param>
        /// <param name="classicAppMode">Whether use classic .NET AppPool.</param>
        /// <param name="netVersion">CLR version of application pool.</param>
        public static void CreateVDIIS7(string siteName, string diskPath, string virtdirName, bool createAppPool, bool classicAppMode, string netVersion)
        {
            // Prepare application pool name
            string appPoolName = "KenticoCMS_" + virtdirName;

            // The pool name is passed by ref because CreateApplicationPool may rename it to avoid
            // existing pools, for example by adding "_1"; that final name is the one given to the
            // application below. The pool is committed by its own ServerManager before the
            // application exists.
            if (createAppPool)
            {
                CreateApplicationPool(ref appPoolName, classicAppMode, netVersion);
            }

            // Create folder
            if (!Directory.Exists(diskPath))
            {
                // The folder must exist before it is registered as the application's physical
                // path.
                Directory.CreateDirectory(diskPath);
            }

            // Create the site
            using (ServerManager serviceManager = new ServerManager())
            {
                // An unknown site name gives null here, and the Applications call below then fails
                // with an exception.
                Site site = serviceManager.Sites[siteName];

                // TrimStart removes every leading slash, so "cms", "/cms" and "//cms" all become
                // "/cms".
                virtdirName = "/" + virtdirName.TrimStart('/');

                Microsoft.Web.Administration.Application app = site.Applications.Add(virtdirName, diskPath);

                if (createAppPool)
                {
                    // Without a new pool, the application keeps the default pool that IIS gives
                    // it.
                    app.ApplicationPoolName = appPoolName;
                }

                // Nothing is written to configuration until this commit.
                serviceManager.CommitChanges();
            }
        }


        /// <summary>
        /// Deletes IIS 7.0 virtual directory.
        /// </summary>
        /// <param name="siteName">Name of the IIS site.</param>
        /// <param name="virtdirName">Name of the web site.</param>        
        public static void DeleteVDIIS7(string siteName, string virtdirName)
        {
            ServerManager serviceManager = new ServerManager();
            Site site = serviceManager.Sites[siteName];

            // Walks from the last application backwards and removes only the first match found
            // from that end; RemoveAt does not disturb the indices below i.
            for (int i = site.Applications.Count - 1; i >= 0; i--)
            {
                string applicationPath = site.Applications[i].Path;

                // A case-insensitive suffix test, so "cms" matches "/cms" and also the nested
                // "/shop/cms".
                if (applicationPath.ToLower().EndsWith("/" + virtdirName.ToLower()))
                {
                    site.Applications.RemoveAt(i);
                    break;
                }
            }

            // Committed even when nothing matched.
            serviceManager.CommitChanges();
        }


        /// <summary>
        /// Creates application pool.
        /// </summary>
        /// <param name="name">Name of the application pool.</param>
        /// <param name="classicAppMode">Whether .NET app smode is set to classic</param>
        /// <param name="version">CLR version of application pool.</param>
        public static void CreateApplicationPool(ref string name, bool classicAppMode, string version)
        {
            ServerManager serverMgr = new ServerManager();

            // A missing version defaults to runtime "v2.0".
            if (string.IsNullOrEmpty(version))
            {
                version = "v2.0";
            }

            // Add unique string onto application pool or application pool may clash with each other
            bool nameExists = false;
            // Whole scans repeat until one pass finds no pool with the current name. A rename
            // during a scan means later pools in that pass are compared against the new name. With
            // pools "P" and "P_1", the name ends as "P_2" whatever the enumeration order.
            do
            {
                nameExists = false;
                foreach (ApplicationPool applicationPool in serverMgr.ApplicationPools)
                {
                    if (applicationPool.Name == name)
                    {
                        name = IncrementCounter(name);
                        nameExists = true;
                    }
                }
            }
            while (nameExists == true);

            ApplicationPool myApplicationPool = serverMgr.ApplicationPools.Add(name);
            myApplicationPool.AutoStart = true;
            // When the pool's CPU limit is reached, IIS kills the worker process.
            myApplicationPool.Cpu.Action = ProcessorAction.KillW3wp;
            myApplicationPool.ManagedPipelineMode = classicAppMode ? ManagedPipelineMode.Classic : ManagedPipelineMode.Integrated;
            myApplicationPool.ManagedRuntimeVersion = version;
            // Worker processes run as the built-in Network Service account.
            myApplicationPool.ProcessModel.IdentityType = ProcessModelIdentityType.NetworkService;

            // The pool exists in configuration only after this commit.
            serverMgr.CommitChanges();
        }


        /// <summary>
        /// Checks if ISAPI and CGI allowed for aspnet_isapi.dll specific version.
        /// </summary>
        /// <param name="version">.NET version.</param>
        public static bool IsISAPIandCGIAllowed(string version)
        {
            bool allowed = false;

            ServerManager serverMgr = new ServerManager();
            Configuration config = serverMgr.GetApplicationHostConfiguration();
            if (config != null)
            {
                // Reads the ISAPI/CGI restriction list from the applicationHost configuration.
                ConfigurationSection isapiCgiRestriction = config.GetSection("system.webServer/security/isapiCgiRestriction");
                if (isapiCgiRestriction != null)
                {
                    ConfigurationElementCollection isapiCgiRestrictionCol = isapiCgiRestriction.GetCollection();
                    foreach (ConfigurationElement isapiCgiRestrictionElem in isapiCgiRestrictionCol)
                    {
                        string restrictionPath = Convert.ToString(isapiCgiRestrictionElem.GetAttributeValue("path"));

                        // Both checks are substring tests on the path, so one version string can
                        // match several entries, such as 32-bit and 64-bit copies.
                        if ((restrictionPath != null) && restrictionPath.Contains("aspnet_isapi.dll") && restrictionPath.Contains(version))
                        {
                            string isAllowed = Convert.ToString(isapiCgiRestrictionElem.GetAttributeValue("allowed"));
                            if ((isAllowed != null) && (isAllowed.ToLower() == "true"))
                            {
                                // One allowed entry is enough; the flag never returns to false.
                                allowed = true;
                            }
                        }
                    }
                }
            }

            return allowed;
        }


        /// <summary>
        /// Allows or restricts ISAPI and CGI for aspnet_isapi.dll specific version.
        /// </summary>
        /// <param name="version">.NET version.</param>
        /// <param name="allow">Allow/restrict.</param>
        /// <param name="checkOnly">Only checks already set ISAPI restrictions.</param>
        public static ArrayList AllowISAPIandCGI(string version, bool allow, bool checkOnly)
        {
            // Collects "description<TAB>path" for each matching entry whose allowed value differs
            // from the requested one, whether or not it is then changed.
            ArrayList changedRestrictions = new ArrayList();
            
            ServerManager serverMgr = new ServerManager();
            Configuration config = serverMgr.GetApplicationHostConfiguration();

            if (config != null)
            {
                ConfigurationSection isapiCgiRestriction = config.GetSection("system.webServer/security/isapiCgiRestriction");
                if (isapiCgiRestriction != null)
                {
                    ConfigurationElementCollection isapiCgiRestrictionCol = isapiCgiRestriction.GetCollection();
                    foreach (ConfigurationElement isapiCgiRestrictionElem in isapiCgiRestrictionCol)
                    {
                        string restrictionPath = Convert.ToString(isapiCgiRestrictionElem.GetAttributeValue("path"));
                        string description = Convert.ToString(isapiCgiRestrictionElem.GetAttributeValue("description"));

                        if ((restrictionPath != null) && restrictionPath.Contains("aspnet_isapi.dll") && restrictionPath.Contains(version))
                        {
                            string isAllowed = Convert.ToString(isapiCgiRestrictionElem.GetAttributeValue("allowed"));
                            if (isAllowed != null)
                            {
                                // "false" and "true" are compared in lower case; any other value
                                // leaves the entry untouched and unreported.
                                if (isAllowed.ToLower() == "false")
                                {
                                    if (allow)
                                    {
                                        // In check-only mode nothing is written, so the list shows
                                        // what a real call would change.
                                        if (!checkOnly)
                                        {
                                            isapiCgiRestrictionElem.SetAttributeValue("allowed", "true");
                                        }

                                        changedRestrictions.Add(description + "\t" + restrictionPath);
                                    }
                                }
                                if (isAllowed.ToLower() == "true")
                                {
                                    if (!allow)
                                    {
                                        if (!checkOnly)
                                        {
                                            isapiCgiRestrictionElem.SetAttributeValue("allowed", "false");
                                        }

                                        changedRestrictions.Add(description + "\t" + restrictionPath);
                                    }                                    
                                }
                            }
                        }
                    }

                    // One commit covers all entries, and it happens only when the restriction
                    // section exists and writing is allowed.
                    if (!checkOnly)
                    {
                        serverMgr.CommitChanges();
                    }
                }
            }

            return changedRestrictions;
        }

        #endregion


        #region "Checking IIS authentication mode"


        /// <summary>
        /// Returns application pool mode related to given web site and application path.
        /// </summary>
        /// <param name="webSite">Web site name</param>
        /// <param name="appPath">Application path</param>
        public static InstallerAppPoolEnum GetAppPoolMode(string webSite, string appPath)
        {
            ServerManager serviceManager = new ServerManager();
            Site webSiteObject = null;
            try
            {
                // A COMException while reading the site and an unknown site name both surface as
                // IISSiteNotFoundException.
                webSiteObject = serviceManager.Sites[webSite];
            }
            catch (COMException)
            {
                throw new IISSiteNotFoundException();
            }
            if (webSiteObject == null)
            {
                throw new IISSiteNotFoundException();
            }

            // appPath must equal an application path such as "/cms"; an unknown path gives
            // IISApplicationNotFoundException.
            Microsoft.Web.Administration.Application appObject = webSiteObject.Applications[appPath];
            if (appObject == null)
            {
                throw new IISApplicationNotFoundException();
            }

            // The pool is looked up by the name stored on the application.
            ApplicationPool appPoolObject = serviceManager.ApplicationPools[appObject.ApplicationPoolName];

            // The pipeline mode is converted to InstallerAppPoolEnum by its numeric value.
            return (InstallerAppPoolEnum)appPoolObject.ManagedPipelineMode;
        }
        #endregion

        /// <summary>
        /// This method returns .NET version which should be used for given Visual Studio version.
        /// </summary>
        /// <param name="vsVersion">Version of Visual Studio</param>
        /// <returns>.NET version as a string</returns>
        public static string GetFrameworkVersion(string vsVersion)
        {
            if (vsVersion != null)
            {
                // Lowered first so "VS2010" also matches; null goes straight to the switch and
                // takes the default.
                vsVersion = vsVersion.ToLower();
            }

            switch (vsVersion)
            {
                case "vs2010":
                    return "v4.0";

                default:
                    // Every value other than "vs2010", including null, maps to v2.0.
                    return "v2.0";
            }
        }


        #region ".NET Framework helper"

        private static Version GetVersion(int major, int minor)
        {
            // The registry is scanned again on every call; nothing is cached.
            List<Version> versions = InstalledDotNetVersions();
            if ((versions != null) && (versions.Count > 0))
            {
                // Matches on major and minor only and returns the first such version in discovery
                // order, or null when none matches.
                return versions.Find(v => v.Major == major && v.Minor == minor);
            }

            return null;
        }


        /// <summary>
        /// Returns true if NET Framework 3.5 SP1 is installed.
        /// </summary>
        public static bool NET35Installed()
        {
            // Any installed version with major 3 and minor 5 counts.
            return (GetVersion(3, 5) != null);
        }


        /// <summary>
        /// Returns true if NET Framework 4.0 is installed.
        /// </summary>
        public static bool NET40Installed()
        {
            // Any installed version with major 4 and minor 0 counts.
            return (GetVersion(4, 0) != null);
        }

         
        /// <summary>
        /// Returns version of NET Framework of given version.
        /// </summary>
        /// <returns>
        /// Returns version of NET Framework of given version or null if given version is not installed.
        /// </returns>
        public static string GetNETVersion(int major, int minor)
        {
            Version version = GetVersion(major, minor);
            // A found version 4.0.30319.1 gives "4.0.30319"; a version that is not installed gives
            // null.
            return version != null ? version.Major + "." + version.Minor + "." + version.Build : null;
        }


        /// <summary>
        /// Returns list of installed NET Framework versions.
        /// </summary>
        public static List<Version> InstalledDotNetVersions()
        {
            List<Version> versions = new List<Version>();

            // Open the registry key
            using (RegistryKey installedVersions = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP"))
            // Get version from .net installation
            if (installedVersions != null)
            {
                // Each subkey name under NDP is a candidate version entry.
                String[] versionNames = installedVersions.GetSubKeyNames();

                foreach (string subVersionName in versionNames)
                {
                    // The base key and its Client and Full subkeys are each checked, so a version
                    // recorded only under Full still counts; a missing subkey arrives as null and
                    // is skipped.
                    using (RegistryKey subVersionKey = installedVersions.OpenSubKey(subVersionName))
                    using (RegistryKey clientKey = subVersionKey.OpenSubKey("Client"))
                    using (RegistryKey fullKey = subVersionKey.OpenSubKey("Full"))
                    {
                        GetDotNetVersion(subVersionKey, subVersionName, versions);
                        GetDotNetVersion(clientKey, subVersionName, versions);
                        GetDotNetVersion(fullKey, subVersionName, versions);
                    }
                }
            }

            // The list holds no duplicates and keeps discovery order; if the NDP key is missing,
            // it is empty.
            return versions;
        }


        private static void GetDotNetVersion(RegistryKey parentKey, string subVersionName, List<Version> versions)
        {
            if (parentKey != null)
            {
                // Install is read as text, so a DWORD value of 1 becomes "1"; any other value
                // skips the key.
                string installed = Convert.ToString(parentKey.GetValue("Install"));
                if (installed == "1")
                {
                    // The Version value is preferred; without it the key name is used, so "v3.5"
                    // becomes "3.5" and a name without a leading "v" is taken as it is.
                    string versionString = Convert.ToString(parentKey.GetValue("Version"));
                    if (string.IsNullOrEmpty(versionString))
                    {
                        if (subVersionName.StartsWith("v"))
                        {
                            versionString = subVersionName.Substring(1);
                        }
                        else
                        {
                            versionString = subVersionName;
                        }
                    }

                    // A string that Version cannot parse throws here, and the exception leaves
                    // InstalledDotNetVersions.
                    Version version = new Version(versionString);
                    // Version compares by value, so the same number found in the base key and in
                    // Full is added only once.
                    if (!versions.Contains(version))
                    {
                        versions.Add(version);
                    }
                }
            }
        }       

        #endregion


        #region "Checking IIS Service running"

        /// <summary>
        /// Check if w3service is running.
        /// </summary>
        public static W3ServiceStatus CheckW3ServiceRunning()
        {
            // find w3service through the service control command, if it's not running, user need to start that service.
            CMS.WinServiceEngine.WinServiceInfo service = CMS.WinServiceEngine.ServiceManager.GetService("W3SVC");
            // A service that cannot be found is reported as Unknown.
            if (service != null)
            {
                // Only Running counts as running; paused, pending and stopped states all map to
                // NotRunning.
                if (service.Status == ServiceControllerStatus.Running)
                {
                    return W3ServiceStatus.Running;
                }
                else
                {
                    return W3ServiceStatus.NotRunning;
                }
            }

            return W3ServiceStatus.Unknown;
        }

        /// <summary>
        /// Represents status of W3 service.
        /// </summary>
        public enum W3ServiceStatus
        {
            /// <summary>
            /// W3 service was not found.
            /// </summary>
            Unknown,

            /// <summary>
            /// W3 service is running.
            /// </summary>
            Running,

            /// <summary>
            /// W3 service is not running.
            /// </summary>
            NotRunning,

            /// <summary>
            /// W3 service is stopped (the same as NotRunning).
            /// </summary>
            Stopped = NotRunning
        }

        #endregion
    }
}
