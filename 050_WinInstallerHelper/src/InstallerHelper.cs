using System;
using System.Collections.Generic;
using System.IO;

namespace WinInstallerHelper
{
    /// <summary>
    /// Component lists of the web project that the installer ships. Each optional component is a
    /// folder under App_Data\Install\Components of the source project, named by its code (templ_*,
    /// mod_*, ui_*, spell_*, cnth); its files are copied over the web project when the component is
    /// installed. The codes installed in a target are kept in its App_Data\Install\components.txt.
    /// </summary>
    public class InstallerHelper
    {
        #region "Constants"

        /// <summary>
        /// Folder of the optional components, relative to the web project.
        /// </summary>
        public static readonly string COMPONENTS_FOLDER = Path.Combine("App_Data", "Install", "Components");

        /// <summary>
        /// File with the installed components, relative to the web project.
        /// </summary>
        public static readonly string INSTALLED_COMPONENTS_FILE = Path.Combine("App_Data", "Install", "components.txt");

        /// <summary>
        /// Components of every installation: the web project and its database.
        /// </summary>
        public const string MINIMAL_COMPONENTS = "core;db";

        private const string COMMUNITY_MODULES = "mod_forums;mod_medialibrary;mod_messageboards;mod_polls;mod_messaging;mod_pm";
        private const string ONLINE_MARKETING_MODULES = "mod_newsletters;mod_reporting";

        #endregion


        #region "Properties"

        /// <summary>
        /// Web project the installer copies.
        /// </summary>
        public string SourceDirectory { get; private set; }

        #endregion


        /// <summary>
        /// Creates the helper over the web project that the installer copies.
        /// </summary>
        public InstallerHelper(string sourceDirectory)
        {
            SourceDirectory = sourceDirectory;
        }


        #region "Component lists"

        public string GetListOfSites()
        {
            return GetList("templ_");
        }


        public string GetListOfModules()
        {
            return GetList("mod_");
        }


        public string GetListOfCultures()
        {
            return GetList("ui_");
        }


        public string GetListOfDictionaries()
        {
            return GetList("spell_");
        }


        /// <summary>
        /// All components of a full installation.
        /// </summary>
        public string GetComponentsToInstall()
        {
            string all = GetList("");
            return String.IsNullOrEmpty(all) ? MINIMAL_COMPONENTS : MINIMAL_COMPONENTS + ";" + all;
        }


        public string GetComponentsForMinimalInstallation()
        {
            return MINIMAL_COMPONENTS;
        }


        /// <summary>
        /// Components installed in the given web project ("" when it holds no list).
        /// </summary>
        public string GetInstalledComponents(string dir)
        {
            string file = Path.Combine(dir, INSTALLED_COMPONENTS_FILE);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
        }


        /// <summary>
        /// Folder of a component in the source project.
        /// </summary>
        public string GetComponentFolder(string component)
        {
            return Path.Combine(Path.Combine(SourceDirectory, COMPONENTS_FOLDER), component);
        }


        /// <summary>
        /// The community module needs all of its sub-modules.
        /// </summary>
        public bool CommunityDependenciesAreValid(string components)
        {
            return !Contains("mod_community", components) || Contains(COMMUNITY_MODULES, components);
        }


        /// <summary>
        /// Online marketing needs the newsletters and reporting modules.
        /// </summary>
        public bool OnlineMarketingDependenciesAreValid(string components)
        {
            return !Contains("mod_onlinemarketing", components) || Contains(ONLINE_MARKETING_MODULES, components);
        }


        private string GetList(string prefix)
        {
            string folder = Path.Combine(SourceDirectory, COMPONENTS_FOLDER);
            List<string> list = new List<string>();
            if (Directory.Exists(folder))
            {
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    string name = Path.GetFileName(dir);
                    if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    {
                        list.Add(name);
                    }
                }
            }

            list.Sort(StringComparer.OrdinalIgnoreCase);
            return String.Join(";", list);
        }

        #endregion


        #region "Static methods"

        /// <summary>
        /// Splits a ';'-separated list.
        /// </summary>
        private static string[] Split(string list)
        {
            return (list ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }


        /// <summary>
        /// Returns true when every component of items is in the list (case-insensitive).
        /// </summary>
        public static bool Contains(string items, string list)
        {
            string padded = ";" + (list ?? "").ToLowerInvariant() + ";";
            foreach (string item in Split(items))
            {
                if (!padded.Contains(";" + item.ToLowerInvariant() + ";"))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Returns the list without the component.
        /// </summary>
        public static string RemoveComponent(string component, string list)
        {
            List<string> items = new List<string>(Split(list));
            items.RemoveAll(item => String.Equals(item, component, StringComparison.OrdinalIgnoreCase));
            return String.Join(";", items);
        }


        /// <summary>
        /// Compares the installed and the wanted components: untouched are in both, add only in the
        /// new list and remove only in the old one; each component is listed once.
        /// </summary>
        public static void GetItemsToInstallAndRemove(string oldComponents, string newComponents, ref string untouched, ref string add, ref string remove)
        {
            List<string> keep = new List<string>(), added = new List<string>(), removed = new List<string>();
            foreach (string item in Split(newComponents))
            {
                if (!keep.Contains(item) && !added.Contains(item))
                {
                    (Contains(item, oldComponents) ? keep : added).Add(item);
                }
            }

            foreach (string item in Split(oldComponents))
            {
                if (!Contains(item, newComponents))
                {
                    removed.Add(item);
                }
            }

            untouched = String.Join(";", keep);
            add = String.Join(";", added);
            remove = String.Join(";", removed);
        }


        /// <summary>
        /// Returns true when the folder holds a web project installed by this installer (web.config
        /// and the installed components list).
        /// </summary>
        public static bool CheckVersion(string dir)
        {
            return File.Exists(Path.Combine(dir, "web.config")) && File.Exists(Path.Combine(dir, INSTALLED_COMPONENTS_FILE));
        }


        /// <summary>
        /// Returns true for a web application project (a project file in its root); a web site has none.
        /// </summary>
        public static bool IsWebApplication(string dir)
        {
            return Directory.GetFiles(dir, "*.csproj").Length > 0;
        }

        #endregion
    }
}
