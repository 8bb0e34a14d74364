using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// Reads and changes a C# project file (.csproj). Each change is written to the file at once.
    /// </summary>
    public class CSProjManager
    {
        #region "Variables"

        private readonly string mPath;
        private readonly XmlDocument mDocument = new XmlDocument { PreserveWhitespace = true };
        private readonly XmlNamespaceManager mNamespaces;

        #endregion


        #region "Properties"

        /// <summary>
        /// Command of the project's post-build event (empty when there is none).
        /// </summary>
        public string PostBuildAction
        {
            get
            {
                return mDocument.SelectSingleNode("//ms:PostBuildEvent", mNamespaces)?.InnerText ?? String.Empty;
            }
            set
            {
                XmlNode node = mDocument.SelectSingleNode("//ms:PostBuildEvent", mNamespaces);
                if (node != null)
                {
                    node.InnerText = value;
                    Save();
                }
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Loads the project file.
        /// </summary>
        /// <param name="path">Path of the .csproj file</param>
        public CSProjManager(string path)
        {
            mPath = path;
            mDocument.Load(path);
            mNamespaces = new XmlNamespaceManager(mDocument.NameTable);
            mNamespaces.AddNamespace("ms", mDocument.DocumentElement.NamespaceURI);
        }


        /// <summary>
        /// Removes the items of the given files and folders (full paths, any case) and the items of the given file names.
        /// </summary>
        /// <param name="paths">Full paths of files or folders, or file names</param>
        public void RemoveFromProject(IEnumerable<string> paths)
        {
            var items = paths.Select(p => p.Replace('\\', '/').ToLowerInvariant()).ToList();
            string projectFolder = Path.GetDirectoryName(mPath);
            foreach (XmlElement item in GetItems().ToList())
            {
                string include = item.GetAttribute("Include");
                string fullPath = Path.Combine(projectFolder, include).Replace('\\', '/').ToLowerInvariant();
                string name = Path.GetFileName(include.Replace('\\', '/')).ToLowerInvariant();
                if (items.Any(p => (p == fullPath) || (p == name) || fullPath.StartsWith(p + "/", StringComparison.Ordinal)))
                {
                    item.ParentNode.RemoveChild(item);
                }
            }

            Save();
        }


        /// <summary>
        /// Moves the project from the old framework version to the given one.
        /// </summary>
        /// <param name="version">New .NET version (e.g. Net45 gives v4.5)</param>
        /// <param name="oldVersion">Version the project must have now, e.g. 4.0</param>
        public void UpgradeTargetFramework(NETVersionEnum version, string oldVersion)
        {
            string digits = version.ToString().Substring(3);
            foreach (XmlNode node in mDocument.SelectNodes("//ms:TargetFrameworkVersion", mNamespaces))
            {
                if (node.InnerText.Trim() == "v" + oldVersion)
                {
                    node.InnerText = "v" + digits[0] + "." + digits.Substring(1);
                }
            }

            Save();
        }


        /// <summary>
        /// Adds the items of the source project that this project does not have yet.
        /// </summary>
        /// <param name="source">Project to merge from</param>
        public void MergeWith(CSProjManager source)
        {
            var existing = new HashSet<string>(GetItems().Select(GetItemKey), StringComparer.OrdinalIgnoreCase);
            XmlElement group = null;
            foreach (XmlElement item in source.GetItems().Where(i => !existing.Contains(GetItemKey(i))))
            {
                if (group == null)
                {
                    group = mDocument.CreateElement("ItemGroup", mDocument.DocumentElement.NamespaceURI);
                    mDocument.DocumentElement.AppendChild(group);
                }

                group.AppendChild(mDocument.ImportNode(item, true));
            }

            Save();
        }


        private IEnumerable<XmlElement> GetItems()
        {
            return mDocument.SelectNodes("//ms:ItemGroup/*[@Include]", mNamespaces).Cast<XmlElement>();
        }


        private static string GetItemKey(XmlElement item)
        {
            return item.LocalName + "|" + item.GetAttribute("Include");
        }


        private void Save()
        {
            mDocument.Save(mPath);
        }

        #endregion
    }
}
