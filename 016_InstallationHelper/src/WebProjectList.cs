/*
 * Keeps an in-memory list of web project items identified by GUID and lets callers add, update,
 * select, delete, tabulate and save them to or load them from an XML file. The add methods raise
 * OnChange unless a BeginUpdate/EndUpdate counter is above zero; the update, delete and clear
 * methods raise nothing. LoadList reads each item's child elements in the exact order SaveList
 * writes them and adds each item inside its own BeginUpdate/EndUpdate pair, so loading fires no
 * change events. The hotfix and upgrade selections filter by main version string, an optional GUID
 * list and either the current hotfix number or a semicolon-separated list of allowed hotfix
 * numbers.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using System.Xml;

namespace InstallationHelper
{
    public class WebProjectList
    {
        #region  "Constants"

        /// <summary>
        /// Column names understood by GetTable(string[]); a requested name not matched in its
        /// switch, such as COL_DOWNLOADED or COL_SELECTION, gets null in every row.
        /// </summary>
        public const string COL_GUID = "GUID";
        public const string COL_URL = "URL";
        public const string COL_NAME = "Name";
        public const string COL_VERSION = "Version";
        public const string COL_REGISTERED = "Registered";
        public const string COL_CURRENT_HOTFIX = "Hotfix";
        public const string COL_PATH = "Path";
        public const string COL_DOWNLOADED = "Downloaded";
        public const string COL_SELECTION = "Sel";

        #endregion


        #region  "Variables"

        /// <summary>
        /// Nesting depth of BeginUpdate calls; while it is above zero RaiseChangeEvent suppresses
        /// OnChange, and EndUpdate never takes it below zero.
        /// </summary>
        private int UpdateInProgress = 0;

        #endregion

        #region  "Events"

        /// <summary>
        /// Raised with EventArgs.Empty by the add methods only, and only when no update batch is
        /// open.
        /// </summary>
        public event EventHandler OnChange;

        #endregion


        #region  "Properties"

        /// <summary>
        /// Generic List of items.
        /// </summary>
        public List<WebProjectItem> Items
        {
            get
            {
                // Returns the backing list itself, so callers who add or remove through it change
                // this object directly and raise no OnChange.
                return mProjectList;
            }
        }

        #endregion

        /// <summary>
        /// Insertion order is kept, and SaveList writes items in this order; LoadList relies on a
        /// newly added item being the last element.
        /// </summary>
        private List<WebProjectItem> mProjectList = new List<WebProjectItem>();

        #region  "Constructor"

        public WebProjectList()
        {
        }

        public WebProjectList(string file)
        {
            // The return value is discarded; a missing file leaves the list empty, but XML errors
            // thrown by LoadList propagate out of the constructor.
            LoadList(file);
        }

        #endregion

        #region  "Add and Update Methods"

        /// <summary>
        /// Adds a new item to the Items list.
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="url"></param>
        /// <param name="name"></param>
        /// <param name="version"></param>
        /// <param name="registered"></param>
        /// <param name="path"></param>
        /// <param name="currHotfix"></param>
        /// <param name="netVersiob"></param>
        /// <param name="showList"></param>
        /// <remarks></remarks>
        public void AddItem(Guid guid, string url, string name, string version, DateTime registered, string path, int currHotfix, NETVersionEnum netVersiob, bool showList)
        {
            // There is no duplicate-GUID check; SelectItem and DeleteItem act on the first match,
            // so a later item with the same GUID is shadowed.
            mProjectList.Add(new WebProjectItem(url, name, version, registered, currHotfix, path, guid, netVersiob, showList));
            RaiseChangeEvent();
        }

        /// <summary>
        /// Updates an existing item in the Items list.
        /// </summary>
        /// <remarks></remarks>
        public void UpdateItem(Guid guid, string url, string name, string version, DateTime registered, string path, int currHotfix, NETVersionEnum netVersion, bool showList)
        {
            WebProjectItem pi = SelectItem(guid);
            // An unknown GUID is silently ignored, and a successful update raises no OnChange.
            if (pi != null)
            {
                pi.URL = url;
                pi.Name = name;
                // Replaces the version object with a new one built from the string instead of
                // editing the existing one.
                pi.Version = new CMSVersion(version);
                pi.Registered = registered;
                pi.Path = path;
                pi.CurrentHotfix = currHotfix;
                pi.NetVersion = netVersion;
                // A fresh update clears both failure flags, so failures recorded against the
                // previous path or hotfix do not carry over.
                pi.FailedPath = false;
                pi.FailedHotfixDetection = false;
                pi.ShowList = showList;
            }
        }

        /// <summary>
        /// Adds a new item to the Items list.
        /// </summary>
        /// <param name="instancePath">Path of the instance the web project belongs to, or null</param>
        /// <param name="mvcSiteNames">Returns the names of the MVC sites of the instance, or null</param>
        public void AddItem(Guid guid, string url, string name, string version, DateTime registered, string path, int currHotfix, bool showList, string instancePath, Func<IEnumerable<string>> mvcSiteNames)
        {
            // Unlike the other overload, no .NET version is passed; the item also receives the
            // instance path and a callback returning MVC site names.
            mProjectList.Add(new WebProjectItem(url, name, version, registered, currHotfix, path, guid, showList, instancePath, mvcSiteNames));
            RaiseChangeEvent();
        }

        /// <summary>
        /// Updates an existing item in the Items list, keeping its .NET version.
        /// </summary>
        public void UpdateItem(Guid guid, string url, string name, string version, DateTime registered, string path, int currHotfix, bool showList)
        {
            WebProjectItem pi = SelectItem(guid);
            if (pi != null)
            {
                // Reuses the stored NetVersion; the other overload looks the GUID up again before
                // applying the values.
                UpdateItem(guid, url, name, version, registered, path, currHotfix, pi.NetVersion, showList);
            }
        }

        public void AddItem(WebProjectItem item)
        {
            // A null item is ignored and raises no event.
            if (item != null)
            {
                mProjectList.Add(item);
                RaiseChangeEvent();
            }
        }

        #endregion


        #region  "Select item Methods"

        public WebProjectItem SelectItem(Guid guid)
        {
            // Returns the first item with that GUID, or null when none matches.
            return mProjectList.Find(pi => pi.GUID == guid);
        }

        public List<WebProjectItem> SelectItemsByPath(string path)
        {
            // Comparison ignores case but nothing else, so "C:\Sites\A" matches "c:\sites\a" but
            // not "C:\Sites\A\".
            return mProjectList.FindAll(pi => string.Compare(pi.Path, path, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        public List<WebProjectItem> SelectItems(List<Guid> guids, bool returnAllIfNullOrEmpty)
        {
            if (returnAllIfNullOrEmpty)
            {
                /* Return the whole list if null or empty */
                if (guids == null || guids.Count == 0)
                {
                    // Returns the live backing list, not a copy, so changes made to the result
                    // change this object.
                    return mProjectList;
                }
            }

            List<WebProjectItem> projectItems = new List<WebProjectItem>();
            WebProjectItem pi = null;
            // When returnAllIfNullOrEmpty is false, guids must not be null; an empty list gives an
            // empty result.
            foreach (Guid g in guids)
            {
                // Unknown GUIDs are skipped, and a GUID listed twice yields the same item twice in
                // the result.
                pi = SelectItem(g);
                if (pi != null)
                {
                    projectItems.Add(pi);
                }
            }
            return projectItems;
        }

        public List<WebProjectItem> SelectHotfixItems(string version, int minorVersion, string availOnlyFor, List<Guid> filteredItems)
        {
            if (!string.IsNullOrEmpty(availOnlyFor))
            {
                // Normalises the list to ";a;b;" form so each number is matched with its
                // delimiters: "3;5" and ";3;5;" both become ";3;5;", and ";5;" cannot match inside
                // ";15;".
                availOnlyFor = string.Format(";{0};", availOnlyFor.Trim(';'));
            }

            return mProjectList.FindAll(pi =>
            {
                // Main versions are compared as strings with ordinal, case-sensitive equality.
                if (pi.Version.MainVersion == version)
                {
                    // A null filter means no GUID filter, while an empty list excludes every item.
                    if (filteredItems == null || filteredItems.Contains(pi.GUID))
                    {
                        bool isAvailFor = !string.IsNullOrEmpty(availOnlyFor);
                        // && binds tighter than ||: without a list, items with CurrentHotfix below
                        // minorVersion qualify; with a list, minorVersion is ignored. Example:
                        // hotfix 5, minorVersion 7 gives true with no list, true with ";3;5;" and
                        // false with ";3;".
                        return !isAvailFor && pi.CurrentHotfix < minorVersion || isAvailFor && availOnlyFor.Contains(string.Format(";{0};", pi.CurrentHotfix));
                    }
                }
                return false;
            });
        }

        public List<WebProjectItem> SelectUpgradeItems(string fromVersion, string availOnlyFor, List<Guid> filteredItems)
        {
            if (!string.IsNullOrEmpty(availOnlyFor))
            {
                availOnlyFor = string.Format(";{0};", availOnlyFor.Trim(';'));
            }

            return mProjectList.FindAll(pi =>
            {
                if (pi.Version.MainVersion == fromVersion)
                {
                    if (filteredItems == null || filteredItems.Contains(pi.GUID))
                    {
                        bool isAvailFor = !string.IsNullOrEmpty(availOnlyFor);
                        // Without a hotfix list every item on fromVersion that passes the GUID
                        // filter qualifies; with a list only items whose current hotfix appears in
                        // it do.
                        return !isAvailFor || isAvailFor && availOnlyFor.Contains(string.Format(";{0};", pi.CurrentHotfix));
                    }
                }
                return false;
            });
        }

        #endregion


        #region  "Delete item Methods"

        /// <summary>
        /// Removes all items identified by the GUIDs in the guids parameter, including all other items with the same instance path.
        /// </summary>
        /// <param name="guids"></param>
        /// <remarks></remarks>
        public void DeleteInstances(List<Guid> guids)
        {
            // A null or empty list does nothing.
            if (guids != null && guids.Count > 0)
            {
                foreach (Guid g in guids)
                {
                    // GUIDs already removed by an earlier call for the same path are simply not
                    // found.
                    DeleteInstance(g);
                }
            }
        }

        /// <summary>
        /// Removes the item identified by the GUID, including all other items with the same instance path.
        /// </summary>
        /// <param name="guid"></param>
        /// <remarks></remarks>
        public void DeleteInstance(Guid guid)
        {
            WebProjectItem pi = SelectItem(guid);
            if (pi == null)
            {
                return;
            }

            // The path is saved first because pi is reused as the loop variable.
            string path = pi.Path;
            // Walks from the end so removing the current entry does not shift the entries still to
            // be visited. Every item whose Path equals the saved one ignoring case is removed,
            // including the selected item; a null Path matches every other null Path.
            for (int i = mProjectList.Count - 1; i >= 0; i--)
            {
                pi = mProjectList[i];
                if (string.Compare(path, pi.Path, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    // Removal goes through DeleteItem, so no OnChange is raised.
                    DeleteItem(pi.GUID);
                }
            }
        }

        /// <summary>
        /// Removes all items identified by the GUIDs in the guids parameter.
        /// </summary>
        /// <param name="guids"></param>
        /// <remarks></remarks>
        public void DeleteItems(List<Guid> guids)
        {
            if (guids != null && guids.Count > 0)
            {
                foreach (Guid g in guids)
                {
                    // Unknown GUIDs are ignored.
                    DeleteItem(g);
                }
            }
        }

        /// <summary>
        /// Removes the specified item from the list.
        /// </summary>
        /// <param name="guid"></param>
        /// <remarks></remarks>
        public void DeleteItem(Guid guid)
        {
            // Only the first item with this GUID is removed.
            int i = mProjectList.FindIndex(pi => pi.GUID == guid);
            if (i >= 0)
            {
                mProjectList.RemoveAt(i);
            }
        }

        #endregion

        private void RaiseChangeEvent()
        {
            // Both the subscriber check and the update counter must pass before the event is
            // raised.
            if (OnChange != null && UpdateInProgress == 0)
            {
                OnChange(this, EventArgs.Empty);
            }
        }

        #region  "Load and save Methods"

        /// <summary>
        /// Returns a default-type data table with default columns.
        /// </summary>
        /// <returns></returns>
        public DataTable GetTable()
        {
            // Default columns in display order; the downloaded and selection columns are not part
            // of this set.
            return GetTable(new string[] { COL_GUID, COL_NAME, COL_URL, COL_VERSION, COL_CURRENT_HOTFIX, COL_REGISTERED, COL_PATH });
        }

        /// <summary>
        /// Returns a default type datatable with the given columns.
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        public DataTable GetTable(string[] cols)
        {
            // Every column is typed object, so cells hold the item values as they are, such as
            // Guid, DateTime or int.
            DataTable dt = new DataTable();
            foreach (string c in cols)
            {
                // Passing the same column name twice makes DataTable throw a
                // DuplicateNameException here.
                dt.Columns.Add(c, typeof(object));
            }

            // One buffer is reused for all rows; each Rows.Add creates a new row from the array's
            // current values before the buffer is refilled.
            object[] row = new object[cols.Length];
            int i;
            foreach (WebProjectItem pi in mProjectList)
            {
                // Reset per item so each value lands at the position of its column in cols.
                i = 0;
                foreach (string c in cols)
                {
                    switch (c)
                    {
                        case COL_GUID:
                            row[i++] = pi.GUID;
                            break;
                        case COL_NAME:
                            row[i++] = pi.Name;
                            break;
                        case COL_URL:
                            row[i++] = pi.URL;
                            break;
                        case COL_VERSION:
                            // The table holds only the main version string, not the version
                            // object.
                            row[i++] = pi.Version.MainVersion;
                            break;
                        case COL_REGISTERED:
                            row[i++] = pi.Registered;
                            break;
                        case COL_CURRENT_HOTFIX:
                            row[i++] = pi.CurrentHotfix;
                            break;
                        case COL_PATH:
                            row[i++] = pi.Path;
                            break;
                        default:
                            row[i++] = null;
                            break;
                    }
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        #endregion


        #region  "Control methods"

        public void BeginUpdate()
        {
            // Calls may be nested; each one must be matched by an EndUpdate or cleared with
            // CancelUpdate.
            UpdateInProgress++;
        }

        public void EndUpdate()
        {
            // Closing the last batch raises no OnChange, so additions made inside the batch are
            // never reported.
            EndUpdate(true);
        }

        /// <summary>
        /// Finish table update.
        /// </summary>
        /// <param name="raiseOnChangeEvent">Not used.</param>
        /// <remarks></remarks>
        public void EndUpdate(bool raiseOnChangeEvent)
        {
            // Extra EndUpdate calls have no effect once the counter is zero.
            if (UpdateInProgress > 0)
            {
                UpdateInProgress--;
            }
        }

        /// <summary>
        /// Cancel table update.
        /// </summary>
        /// <param name="raiseOnChangeEvent">Not used.</param>
        /// <remarks></remarks>
        public void CancelUpdate(bool raiseOnChangeEvent)
        {
            // Ends all nesting levels at once, whatever the depth, and raises nothing.
            UpdateInProgress = 0;
        }

        #endregion


        #region  "Public methods"

        /// <summary>
        /// Saves the project list to XML file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string SaveList(string fileName)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                XmlNode xDecl = xDoc.CreateNode(XmlNodeType.XmlDeclaration, null, null);
                xDoc.AppendChild(xDecl);
                XmlNode xRootNode = xDoc.CreateElement(null, "sites", null);
                // The root element is always written, so an empty list saves as an empty sites
                // element that LoadList reads as zero items.
                xDoc.AppendChild(xRootNode);

                if (mProjectList != null && mProjectList.Count > 0)
                {
                    XmlNode xItemNode = null;
                    XmlNode xGUIDNode = null;
                    XmlNode xURLNode = null;
                    XmlNode xNameNode = null;
                    XmlNode xVersionNode = null;
                    XmlNode xNETVersionNode = null;
                    XmlNode xPathNode = null;
                    XmlNode xCreated = null;
                    XmlNode xShowList = null;
                    XmlNode xHotfixNode = null;

                    // Child elements are appended in a fixed order (guid, url, name, version,
                    // path, created, hotfix, netversion, showlist, instancepath), and LoadList
                    // reads them forward with ReadToNextSibling in that same order, so reordering
                    // them here makes LoadList skip values.
                    foreach (WebProjectItem pi in mProjectList)
                    {
                        xItemNode = xDoc.CreateNode(XmlNodeType.Element, "item", null);
                        xGUIDNode = xDoc.CreateNode(XmlNodeType.Element, "guid", null);
                        xURLNode = xDoc.CreateNode(XmlNodeType.Element, "url", null);
                        xNameNode = xDoc.CreateNode(XmlNodeType.Element, "name", null);
                        xVersionNode = xDoc.CreateNode(XmlNodeType.Element, "version", null);
                        xPathNode = xDoc.CreateNode(XmlNodeType.Element, "path", null);
                        xCreated = xDoc.CreateNode(XmlNodeType.Element, "created", null);
                        xHotfixNode = xDoc.CreateNode(XmlNodeType.Element, "hotfix", null);
                        xNETVersionNode = xDoc.CreateNode(XmlNodeType.Element, "netversion", null);
                        xShowList = xDoc.CreateNode(XmlNodeType.Element, "showlist", null);


                        xGUIDNode.AppendChild(xDoc.CreateTextNode(pi.GUID.ToString()));
                        xURLNode.AppendChild(xDoc.CreateTextNode(pi.URL));
                        xNameNode.AppendChild(xDoc.CreateTextNode(pi.Name));
                        xVersionNode.AppendChild(xDoc.CreateTextNode(pi.Version.MainVersion));
                        xPathNode.AppendChild(xDoc.CreateTextNode(pi.Path));

                        // The "s" format writes a sortable date-time without time zone or
                        // fractional seconds, which ReadElementContentAsDateTime parses back when
                        // loading.
                        xCreated.AppendChild(xDoc.CreateTextNode(pi.Registered.ToString("s")));

                        xHotfixNode.AppendChild(xDoc.CreateTextNode(pi.CurrentHotfix.ToString()));
                        // Stored as the enum's integer value, so Net40 is written as 8.
                        xNETVersionNode.AppendChild(xDoc.CreateTextNode(Convert.ToString((int)pi.NetVersion)));
                        // Written as "1" or "0"; LoadList treats only 1 as true.
                        xShowList.AppendChild(xDoc.CreateTextNode(pi.ShowList ? "1" : "0"));


                        xItemNode.AppendChild(xGUIDNode);
                        xItemNode.AppendChild(xURLNode);
                        xItemNode.AppendChild(xNameNode);
                        xItemNode.AppendChild(xVersionNode);
                        xItemNode.AppendChild(xPathNode);
                        xItemNode.AppendChild(xCreated);
                        xItemNode.AppendChild(xHotfixNode);
                        xItemNode.AppendChild(xNETVersionNode);
                        xItemNode.AppendChild(xShowList);
                        // The element is omitted for a null InstancePath, which loads back as
                        // null; an empty string is written as an empty element.
                        if (pi.InstancePath != null)
                        {
                            XmlNode xInstancePath = xDoc.CreateNode(XmlNodeType.Element, "instancepath", null);
                            xInstancePath.AppendChild(xDoc.CreateTextNode(pi.InstancePath));
                            xItemNode.AppendChild(xInstancePath);
                        }

                        xRootNode.AppendChild(xItemNode);
                    }
                }
                // Overwrites any existing file.
                xDoc.Save(fileName);
            }
            catch (Exception ex)
            {
                // Failures are reported as the exception message; null means success.
                return ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Opens and reads the project list file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string LoadList(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // A missing file returns null like a successful load and leaves the list
                // unchanged.
                return null;
            }

            // Loaded items are appended to any already in the list; nothing is cleared first.
            StreamReader sr = null;
            XmlReader xr = null;
            try
            {
                XmlReaderSettings sett = new XmlReaderSettings();
                // With CloseInput set, closing the XmlReader also closes the StreamReader
                // underneath.
                sett.CloseInput = true;

                sr = new StreamReader(fileName);
                xr = XmlReader.Create(sr, sett);

                if (xr.ReadToFollowing("sites"))
                {
                    // Moves to the first item inside sites; with no item element nothing is
                    // loaded.
                    if (xr.ReadToDescendant("item"))
                    {
                        // Declared outside the loop, so an item missing one of these elements
                        // inherits the value read for the previous item; only instancePath is
                        // reset per item.
                        Guid g = Guid.Empty;
                        string url = null;
                        string name = null;
                        string ver = null;
                        string path = null;
                        NETVersionEnum NetVersion = NETVersionEnum.None;
                        DateTime created = DateTime.MinValue;
                        int hotfix = 0;
                        bool showList = true;

                        do
                        {
                            // Steps into the item's children; the later reads only move forward
                            // through siblings, so an element placed out of order is skipped.
                            if (xr.ReadToDescendant("guid"))
                            {
                                try
                                {
                                    // A blank or unparsable GUID is replaced by a new random one,
                                    // so that item gets a different identity on each load.
                                    g = new Guid(xr.ReadElementContentAsString());
                                    if (g == Guid.Empty)
                                    {
                                        g = Guid.NewGuid();
                                    }
                                }
                                catch
                                {
                                    g = Guid.NewGuid();
                                }
                            }

                            if (xr.ReadToNextSibling("url"))
                            {
                                url = xr.ReadElementContentAsString();
                            }

                            if (xr.ReadToNextSibling("name"))
                            {
                                name = xr.ReadElementContentAsString();
                            }

                            if (xr.ReadToNextSibling("version"))
                            {
                                ver = xr.ReadElementContentAsString();
                            }

                            if (xr.ReadToNextSibling("path"))
                            {
                                path = xr.ReadElementContentAsString();
                            }

                            if (xr.ReadToNextSibling("created"))
                            {
                                try
                                {
                                    // An unparsable date becomes DateTime.MinValue.
                                    created = xr.ReadElementContentAsDateTime();
                                }
                                catch
                                {
                                    created = DateTime.MinValue;
                                }
                            }

                            if (xr.ReadToNextSibling("hotfix"))
                            {
                                try
                                {
                                    hotfix = xr.ReadElementContentAsInt();
                                }
                                catch
                                {
                                    hotfix = 0;
                                }
                            }

                            if (xr.ReadToNextSibling("netversion"))
                            {
                                try
                                {
                                    // The cast does not validate, so a number such as 3 becomes an
                                    // enum value with no named member.
                                    NetVersion = (NETVersionEnum)xr.ReadElementContentAsInt();
                                }
                                catch
                                {
                                    NetVersion = NETVersionEnum.None;
                                }
                            }

                            if (xr.ReadToNextSibling("showlist"))
                            {
                                try
                                {
                                    // Any number other than 1 means false, while unparsable
                                    // content falls back to true.
                                    showList = xr.ReadElementContentAsInt() == 1;
                                }
                                catch
                                {
                                    showList = true;
                                }
                            }

                            string instancePath = null;
                            if (xr.ReadToNextSibling("instancepath"))
                            {
                                instancePath = xr.ReadElementContentAsString();
                            }

                            try
                            {
                                // The batch keeps AddItem from raising OnChange for each loaded
                                // item.
                                BeginUpdate();
                                AddItem(g, url, name, ver, created, path, hotfix, NetVersion, showList);
                                // Sets the instance path on the item AddItem has just appended at
                                // the end of the list.
                                mProjectList[mProjectList.Count - 1].InstancePath = instancePath;
                            }
                            finally
                            {
                                EndUpdate();
                            }
                        } while (xr.ReadToFollowing("item"));
                    }
                }
            }
            finally
            {
                // There is no catch, so XML and I/O errors propagate to the caller after both
                // readers are closed.
                if (xr != null)
                {
                    xr.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return null;
        }

        public List<Guid> GetAllGuids()
        {
            List<Guid> guids = new List<Guid>();
            foreach (WebProjectItem pi in mProjectList)
            {
                // Empty GUIDs are skipped; LoadList never produces one, but the AddItem overloads
                // accept it.
                if (pi.GUID != Guid.Empty)
                {
                    guids.Add(pi.GUID);
                }
            }
            return guids;
        }

        #endregion


        #region  "Other methods"

        public void Clear()
        {
            // Clears the list without raising OnChange or changing the update counter.
            mProjectList.Clear();
        }

        #endregion

    }
}
