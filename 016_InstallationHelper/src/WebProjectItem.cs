using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace InstallationHelper
{
	/// <summary>
	/// WebProjectItem stored information about WebProjectItem.
	/// </summary>
	public class WebProjectItem
	{
		#region "Public properties"

        /// <summary>
        /// Project URL.
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// Project name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Project version.
        /// </summary>
        public CMSVersion Version { get; set; }

        /// <summary>
        /// Project registration data.
        /// </summary>
        public DateTime Registered { get; set; }

        /// <summary>
        /// Current actual hotfix.
        /// </summary>
        public int CurrentHotfix { get; set; }

        /// <summary>
        /// Determines whether hotfix failed (No hotfix intall info, invalid version...).
        /// </summary>
        public bool FailedHotfixDetection { get; set; }

        /// <summary>
        /// Project path.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Determines whether path failed (No path info, insufficient access...).
        /// </summary>
        public bool FailedPath { get; set; }

        /// <summary>
        /// Identifier of the project.
        /// </summary>
        public Guid GUID { get; set; }

        /// <summary>
        /// .Net version for this project.
        /// </summary>
        public NETVersionEnum NetVersion { get; set; }

        /// <summary>
        /// Indicates whether project should appear in Kentico project list.
        /// </summary>
        public bool ShowList { get; set; }

        /// <summary>
        /// Path of the instance the web project belongs to, or null.
        /// </summary>
        public string InstancePath { get; set; }

        /// <summary>
        /// Names of the MVC sites of the instance.
        /// </summary>
        public IEnumerable<string> MvcSiteNames
        {
            get
            {
                return mMvcSiteNames?.Invoke() ?? Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// True if the project's path is known and was found.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return !FailedPath && !String.IsNullOrEmpty(Path);
            }
        }

        /// <summary>
        /// What is removed when the project is uninstalled.
        /// </summary>
        public WebProjectRemoveInfo RemoveInfo { get; } = new WebProjectRemoveInfo();

		#endregion

        private Func<IEnumerable<string>> mMvcSiteNames;


		#region "Constructors"

		/// <summary>
		/// Constructor of WebProjectItem.
		/// </summary>
		public WebProjectItem()
		{
		}


		/// <summary>
		/// Constructor of WebProjectItem.
		/// </summary>
		/// <param name="url">URL</param>
		/// <param name="name">Name</param>
		/// <param name="version">Version</param>
        /// <param name="registered">Reg</param>
        /// <param name="currentHotfix">CurHotfix</param>
        /// <param name="path">Path</param>
        /// <param name="guid">GUID</param>
        /// <param name="netVersion">NET</param>
        /// <param name="showList">Show in list</param>
        public WebProjectItem(string url, string name, string version, DateTime registered, int currentHotfix, string path, Guid guid, NETVersionEnum netVersion,
            bool showList)
		{
			// Only the constructor with arguments resets both failure flags; the parameterless one
			// leaves them at the default, false.
			this.URL = url;
			this.Name = name;
			this.Version = new CMSVersion(version);
			this.Registered = registered;
			this.CurrentHotfix = currentHotfix;
			this.Path = path;
            this.GUID = guid;
            this.NetVersion = netVersion;
            this.ShowList = showList;

            // Both flags start cleared, and detection code sets them afterwards when the path or
            // the hotfix cannot be read.
            this.FailedPath = false;
            this.FailedHotfixDetection = false;
		}		


        /// <summary>
        /// Constructor of WebProjectItem.
        /// </summary>
        /// <param name="instancePath">Path of the instance the web project belongs to, or null</param>
        /// <param name="mvcSiteNames">Returns the names of the MVC sites of the instance, or null</param>
        public WebProjectItem(string url, string name, string version, DateTime registered, int currentHotfix, string path, Guid guid, bool showList, string instancePath, Func<IEnumerable<string>> mvcSiteNames)
            : this(url, name, version, registered, currentHotfix, path, guid, NETVersionEnum.None, showList)
        {
            InstancePath = instancePath;
            mMvcSiteNames = mvcSiteNames;
        }
		#endregion
	}
}
