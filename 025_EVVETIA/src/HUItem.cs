/*
 * Defines the hotfix and upgrade records kept in the offline list: a shared base with identity,
 * release and link data, a hotfix form carrying a parsed CMS version, and an upgrade form carrying
 * from and to version strings. Both subclasses write themselves field by field under fixed key
 * names and read the same names back in their serialization constructors, so renaming a key on one
 * side breaks loading. The GUID is never written, so each loaded or cloned item receives a new
 * one.
 */
using System;

using InstallationHelper;

using System.Runtime.Serialization;

namespace EVVETIA
{
	/// <summary>
	/// Base Hotfix and upgrade item. Stores main data about the hotfix or upgrade.
	/// </summary>
    [Serializable]
    public class HUItem
    {
        public Guid GUID { get; set; }

        public int DocumentID { get; set; }

        public DateTime ReleaseDate { get; set; }

        public string Description { get; set; }

        public string BaseURLPath { get; set; }

        public string DisplayName { get; set; }

        public string AvailableOnlyFor { get; set; }

        public HUItem()
        {
            // Runs for every construction, including the serialization constructors and Clone,
            // through the implicit base call, so a GUID identifies an item only within one loaded
            // list.
            GUID = Guid.NewGuid();
        }
    }

    /// <summary>
	/// Basic struct containing hotfix props.
	/// </summary>
    [Serializable]
    public class HotfixItem : HUItem, ISerializable, ICloneable
    {
        public CMSVersion Version { get; private set; }

        public HotfixItem()
        {
        }

        public HotfixItem(string version, int documentId, DateTime releasedDate, string baseURLPath, string displayName, string availOnlyFor)
        {
            // The version string is parsed by CMSVersion, the other arguments are copied as given,
            // and Description is left unset.
            this.Version = new CMSVersion(version);
            this.DocumentID = documentId;
            this.BaseURLPath = baseURLPath;
            this.ReleaseDate = releasedDate;
            this.DisplayName = displayName;
            this.AvailableOnlyFor = availOnlyFor;
        }

        public HotfixItem(SerializationInfo info, StreamingContext ctxt)
        {
            // Reads back exactly the keys written by GetObjectData below; a missing key makes
            // SerializationInfo throw.
            this.Version = new CMSVersion(info.GetString("Version"));
            this.DocumentID = info.GetInt32("DocumentID");
            this.ReleaseDate = info.GetDateTime("ReleaseDate");
            this.Description = info.GetString("Description");
            this.BaseURLPath = info.GetString("BaseURLPath");
            this.DisplayName = info.GetString("DisplayName");
            this.AvailableOnlyFor = info.GetString("AvailableOnlyFor");
        }

        #region "Interface implementation"
        public object Clone()
        {
            HotfixItem newHotfixItem = new HotfixItem();


            // A new CMSVersion is built from FullVersion so the clone does not share the version
            // object with the original.
            newHotfixItem.Version = new CMSVersion(this.Version.FullVersion);
            newHotfixItem.ReleaseDate = this.ReleaseDate;
            newHotfixItem.DocumentID = this.DocumentID;
            newHotfixItem.ReleaseDate = this.ReleaseDate;
            newHotfixItem.Description = this.Description;
            newHotfixItem.BaseURLPath = this.BaseURLPath;
            newHotfixItem.DisplayName = this.DisplayName;
            newHotfixItem.AvailableOnlyFor = this.AvailableOnlyFor;

            return newHotfixItem;
        }
        #endregion

        #region "ISerializable implementation"
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Version is stored as its FullVersion string and reparsed by the serialization
            // constructor on load.
            info.AddValue("Version", this.Version.FullVersion);
            info.AddValue("DocumentID", this.DocumentID);
            info.AddValue("ReleaseDate", this.ReleaseDate);
            info.AddValue("Description", this.Description);
            info.AddValue("BaseURLPath", this.BaseURLPath);
            info.AddValue("DisplayName", this.DisplayName);
            info.AddValue("AvailableOnlyFor", this.AvailableOnlyFor);
        }
        #endregion
    }

    /// <summary>
    /// Basic struct containing upgrade item props.
    /// </summary>
    [Serializable]
    public class UpgradeItem : HUItem, ISerializable
    {
        /// <summary>
        /// Kept as raw strings: HotfixUpgradeList compares FromVersion with a project's main
        /// version by plain string equality, and TempStorage strips their dots to build folder and
        /// file names.
        /// </summary>
        public string FromVersion { get; private set; }
        public string ToVersion { get; private set; }

        public UpgradeItem()
        {
        }

        public UpgradeItem(string fromVersion, string toVersion, int documentId, DateTime releaseDate, string baseUrlPath, string displayName, string availOnlyFor)
        {
            this.FromVersion = fromVersion;
            this.ToVersion = toVersion;
            this.DocumentID = documentId;
            this.ReleaseDate = releaseDate;
            this.BaseURLPath = baseUrlPath;
            this.DisplayName = displayName;
            this.AvailableOnlyFor = availOnlyFor;
        }

        public UpgradeItem(SerializationInfo info, StreamingContext ctxt)
        {
            this.FromVersion = info.GetString("FromVersion");
            this.ToVersion = info.GetString("ToVersion");
            this.DocumentID = info.GetInt32("DocumentID");
            this.ReleaseDate = info.GetDateTime("ReleaseDate");
            this.Description = info.GetString("Description");
            this.BaseURLPath = info.GetString("BaseURLPath");
            this.DisplayName = info.GetString("DisplayName");
            this.AvailableOnlyFor = info.GetString("AvailableOnlyFor");
        }

        #region "ISerializable implementation"
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Same key set as the hotfix form, except that FromVersion and ToVersion replace
            // Version.
            info.AddValue("FromVersion", this.FromVersion);
            info.AddValue("ToVersion", this.ToVersion);
            info.AddValue("DocumentID", this.DocumentID);
            info.AddValue("ReleaseDate", this.ReleaseDate);
            info.AddValue("Description", this.Description);
            info.AddValue("BaseURLPath", this.BaseURLPath);
            info.AddValue("DisplayName", this.DisplayName);
            info.AddValue("AvailableOnlyFor", this.AvailableOnlyFor);
        }
        #endregion
    }
}
