/*
 * Holds hotfix and upgrade items in one ordered list and answers queries over it: lookup by GUID
 * or document ID, items newer than a given version, and items that apply to a set of installed web
 * projects. The list round-trips through a SOAP file: Serialize writes the whole object,
 * GetObjectData stores each item under its GUID string, and the serialization constructor rebuilds
 * the list from those entries. Deserialize reads a separate instance and copies its items into
 * this one, which is also what the file-name constructor does.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using InstallationHelper;

using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;

namespace EVVETIA
{
    /// <summary>
    /// List of hotfix and upgrade items.
    /// </summary>
    [Serializable]
    public class HotfixUpgradeList : ISerializable
    {
        #region "Variables"
        /// <summary>
        /// Items in insertion order; the adding paths below accept only HotfixItem and UpgradeItem
        /// instances, so a plain HUItem never enters.
        /// </summary>
        private List<HUItem> mHUList = new List<HUItem>();
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets HU for given index.
        /// </summary>
        public HUItem this[int indexer]
        {
            get
            {
                // An out-of-range index, including any index on an empty list, yields null instead
                // of throwing, so callers must check the result.
                if (indexer < 0 || indexer > mHUList.Count - 1)
                {
                    return null;
                }
                return mHUList[indexer];
            }
        }

        /// <summary>
        /// Gets the count of the hotfixes and upgrades in the list.
        /// </summary>
        public int Count
        {
            get
            {
                return mHUList.Count;
            }
        }
        #endregion

        #region "Constructor"
        /// <summary>
        /// Initializes a new instance of the HotfixUpgradeList class.
        /// </summary>
        public HotfixUpgradeList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the HotfixUpgradeList class using the specified parameters.
        /// </summary>
        /// <param name="info">Serialization info to construct the representation of the item from</param>
        /// <param name="ctxt">Serialization context</param>
        public HotfixUpgradeList(SerializationInfo info, StreamingContext ctxt)
        {
            // Walks every stored entry and keeps only those typed HotfixItem or UpgradeItem; other
            // entries are skipped without error, and entry names are not used to restore GUIDs.
            SerializationInfoEnumerator s = info.GetEnumerator();
            while (s.MoveNext())
            {
                if (s.ObjectType == typeof(HotfixItem))
                {
                    HotfixItem hi = (HotfixItem)info.GetValue(s.Name, s.ObjectType);
                    this.mHUList.Add(hi);
                }
                else if (s.ObjectType == typeof(UpgradeItem))
                {
                    UpgradeItem ui = (UpgradeItem)info.GetValue(s.Name, s.ObjectType);
                    this.mHUList.Add(ui);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the HotfixUpgradeList class using specified filename <paramref name="fileName"/> for deserialization from file.
        /// </summary>
        /// <param name="fileName">Filename of stored offline HotfixUpgrade data</param>
        public HotfixUpgradeList(string fileName)
        {
            // File.Open with FileMode.Open throws when the file does not exist, so this
            // constructor fails rather than producing an empty list.
            this.Deserialize(fileName);
        }
        #endregion

        #region "ISerializable Members"
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (HUItem hui in this.mHUList)
            {
                info.AddValue(hui.GUID.ToString(), hui);
            }
        }
        #endregion

        #region "Public methods"
        /// <summary>
        /// Clears the data from the list.
        /// </summary>
        public void Clear()
        {
            mHUList.Clear();
        }

        /// <summary>
        /// Adds a new item to the HU list.
        /// </summary>
        /// <param name="hi">Item to be added</param>
        public void AddItem(HUItem hi)
        {
            // Null and plain HUItem instances fail both type tests and are dropped silently;
            // HUItem-typed references, as in Deserialize, land here, while typed references pick
            // the overloads below.
            if (hi is HotfixItem)
            {
                this.mHUList.Add(hi);
            }
            if (hi is UpgradeItem)
            {
                this.mHUList.Add(hi);
            }
        }

        public void AddItem(HotfixItem hi)
        {
            if (hi != null)
            {
                this.mHUList.Add(hi);
            }
        }

        public void AddItem(UpgradeItem ui)
        {
            if (ui != null)
            {
                this.mHUList.Add(ui);
            }
        }

        /// <summary>
        /// Returns the first item with the GUID, or null when none matches.
        /// </summary>
        public HUItem SelectItem(Guid guid)
        {
            return mHUList.Find(delegate(HUItem hui)
            {
                return hui.GUID == guid;
            });
        }

        /// <summary>
        /// Document IDs are not checked for uniqueness on add, so the first match in insertion
        /// order wins.
        /// </summary>
        public HUItem SelectItemByDocumentID(int id)
        {
            return mHUList.Find(delegate(HUItem hui)
            {
                return hui.DocumentID == id;
            });
        }

        public HotfixItem SelectHotfixItem(Guid guid)
        {
            HUItem res = SelectItem(guid);
            // Null when the GUID is unknown or belongs to an upgrade item.
            if ((res != null) && (res is HotfixItem))
            {
                return (HotfixItem)res;
            }
            return null;
        }

        public UpgradeItem SelectUpgradeItem(Guid guid)
        {
            HUItem res = SelectItem(guid);
            if ((res != null) && (res is UpgradeItem))
            {
                return (UpgradeItem)res;
            }
            return null;
        }

        /// <summary>
        /// Returns list of GUIDs which has version greater than the specified.
        /// </summary>
        /// <param name="version">Version to compare with</param>
        /// <returns>List of GUIDs of matching files in HotfixUpgradeList</returns>
        public List<Guid> SelectNewerItems(CMSVersion version, bool checkHotfix, bool checkUpgrade)
        {
            List<Guid> res = new List<Guid>();

            // A hotfix matches only with checkHotfix set, the same main version and a version
            // comparing greater; an upgrade matches with checkUpgrade set and FromVersion equal to
            // version.MainVersion as a string. With checkHotfix false, hotfix items reach the else
            // branch and are rejected there because they are not UpgradeItems.
            List<HUItem> foundItems = mHUList.FindAll(delegate(HUItem hui)
            {
                if (checkHotfix && (hui is HotfixItem))
                {
                    HotfixItem hi = (HotfixItem)hui;
                    return (CMSVersion.HaveEqualMainVersions(hi.Version, version) &&
                            hi.Version > version);
                }
                else
                {
                    return (checkUpgrade && (hui is UpgradeItem))
                        ? ((UpgradeItem)hui).FromVersion == version.MainVersion
                        : false;
                }
            });

            foreach (HUItem hui in foundItems)
            {
                res.Add(hui.GUID);
            }
            return res;
        }

        public List<Guid> AvailableUpgradeHotfix(List<WebProjectItem> items)
        {
            List<Guid> result = new List<Guid>();

            // Null or empty project lists short-circuit to an empty result.
            if (items == null || items.Count == 0)
            {
                return result;
            }

            UpgradeItem firstUi = null;
            foreach (HUItem hui in mHUList)
            {
                bool onlyGivenHotfix = false;
                string filter = null;

                if (hui is HotfixItem)
                {
                    HotfixItem hi = (HotfixItem)hui;
                    filter = hi.AvailableOnlyFor;
                    if (!String.IsNullOrEmpty(filter))
                    {
                        // The filter is normalized to a semicolon-wrapped list so only whole
                        // numbers match: "3;4;" becomes ";3;4;", which contains ";4;" but not
                        // ";14;".
                        filter = String.Format(";{0};", filter.Trim(';'));
                    }

                    onlyGivenHotfix = (!String.IsNullOrEmpty(filter));
                    foreach (WebProjectItem wpi in items)
                    {
                        // With a filter, the hotfix is offered to a same-main-version project only
                        // when that project's current hotfix is listed, even if not higher;
                        // without one, when its hotfix number exceeds the project's. Example:
                        // hotfix 7 against projects at hotfix 5 and 9 is added because of the
                        // first.
                        if (hi.Version.MainVersion == wpi.Version.MainVersion)
                        {
                            // Hotfix is same as items
                            // Either no special filter and version higher than installed or version is with filter
                            if ((!onlyGivenHotfix && hi.Version.Hotfix > wpi.CurrentHotfix) ||
                                (onlyGivenHotfix && filter.Contains(String.Format(";{0};", wpi.CurrentHotfix))))
                            {
                                // Several projects can qualify for the same item, so each GUID is
                                // added only once.
                                if (!result.Exists(delegate(Guid g)
                                            {
                                                return g == hi.GUID;
                                            }))
                                {
                                    result.Add(hi.GUID);
                                }
                            }
                        }
                    }
                }
                else if (hui is UpgradeItem)
                {
                    firstUi = (UpgradeItem)hui;
                    filter = firstUi.AvailableOnlyFor;
                    if (!String.IsNullOrEmpty(filter))
                    {
                        filter = String.Format(";{0};", filter.Trim(';'));
                    }

                    onlyGivenHotfix = (!String.IsNullOrEmpty(filter));
                    foreach (WebProjectItem wpi in items)
                    {
                        // Upgrades match when FromVersion equals the project's main version as a
                        // string, then pass the same filter rule on the project's current hotfix,
                        // with no hotfix number comparison.
                        if (firstUi.FromVersion == wpi.Version.MainVersion)
                        {
                            if (!onlyGivenHotfix || (filter.Contains(String.Format(";{0};", wpi.CurrentHotfix))))
                            {
                                if (!result.Exists(delegate(Guid g)
                                {
                                    return g == firstUi.GUID;
                                }))
                                {
                                    result.Add(firstUi.GUID);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region "Serialization methods"
        /// <summary>
        /// Serializes HotfixUpgradeList into specified file.
        /// </summary>
        /// <param name="file">File to serialize data to</param>
        public void Serialize(string file)
        {
            // FileMode.Create overwrites any existing file; the formatter gathers the items
            // through GetObjectData.
            using (Stream stream = File.Open(file, FileMode.Create))
            {
                SoapFormatter bFormatter = new SoapFormatter();
                bFormatter.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Deserializes HotfixUpgradeList from specified file.
        /// </summary>
        /// <param name="file">File to deserialize</param>
        public void Deserialize(string file)
        {
            using (Stream stream = File.Open(file, FileMode.Open))
            {
                SoapFormatter bFormatter = new SoapFormatter();
                // The file is read into a separate instance first, so a failed open or read throws
                // before Clear runs and leaves the current items intact.
                HotfixUpgradeList hul = (HotfixUpgradeList)bFormatter.Deserialize(stream);

                this.Clear();
                for (int i = 0; i < hul.Count; i++)
                {
                    // hul[i] is typed HUItem, so this picks AddItem(HUItem), which keeps only
                    // hotfix and upgrade items.
                    this.AddItem(hul[i]);
                }
            }
        }
        #endregion
    }
}
