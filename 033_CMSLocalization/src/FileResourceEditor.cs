/*
 * Keeps process-wide, per-culture caches of ResX translation strings and writes changes back to
 * disk. Constructing an editor splits a semicolon-separated path list and loads each file's
 * data/value pairs into two static tables keyed by lowercased culture: a Hashtable used for
 * lookups and a DataSet whose table is the source for saving. Set and delete calls update both
 * caches and then, unless told not to, rewrite the culture's save file from the DataSet. Because
 * the caches are static, every instance sees the same data, and set or delete act only on a
 * culture already loaded through the constructor.
 */
using System;
using System.Data;
using System.Xml;
using System.Resources;
using System.Collections;

using CMS.IO;
using CMS.Base;
using CMS.Helpers;

namespace CMS.Localization
{
    /// <summary>
    /// Class that handles reading and manipulating with translation resource files.
    /// </summary>
    public class FileResourceEditor
    {
        #region "Constants"

        /// <summary>
        /// Reserved key in each culture's Hashtable that holds the path the culture is saved to; it
        /// shares the key space with resource keys, so GetResourceString("@@", culture) returns
        /// that path.
        /// </summary>
        private const string FILENAME_KEY = "@@";
        private const string COL_DATA = "data";
        private const string COL_VALUE = "value";

        #endregion


        #region "Variables"

        /// <summary>
        /// Both tables are static, so all instances and all loads in the process share one cache
        /// per culture.
        /// </summary>
        protected static Hashtable mCultureResourcesHT = null; // Hashtable, where Key = culture, Value = hashtable (Key, Value)
        protected static Hashtable mCultureResourcesDS = null; // Hashtable, where Key = culture, Value = DataSet (Key, Value)

        #endregion


        #region "Properties"

        /// <summary>
        /// Resource file location
        /// </summary>
        public string ResourceFiles { get; private set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceFile">Resource file.</param>
        /// <param name="culture">Culture</param>
        public FileResourceEditor(string resourceFile, string culture = null)
        {
            // ResourceFiles is assigned only when a culture is given; with the default null
            // culture it stays null even though the files are still loaded.
            if (culture != null)
            {
                ResourceFiles = resourceFile;
            }

            if (!string.IsNullOrEmpty(resourceFile))
            {
                // For example "a.resx;b.resx" loads both files into one culture, and a.resx
                // becomes that culture's save target.
                string[] resourceFiles = resourceFile.Split(';');

                LoadFiles(resourceFiles, culture);
            }
        }

        #endregion


        #region "Get, delete & set methods"

        /// <summary>
        /// Gets a resource string for a particular culture
        /// </summary>
        /// <param name="key">Key from the resource file</param>
        /// <param name="culture">Culture</param>
        public string GetResourceString(string key, string culture)
        {
            if ((culture != null) && (key != null))
            {
                // Culture and key are lowercased because LoadFiles and SetResourceString store
                // them that way, so "Hello" and "HELLO" find the same entry.
                culture = culture.ToLowerCSafe();

                // Check if culture already has resources
                if ((mCultureResourcesHT != null) && mCultureResourcesHT.ContainsKey(culture))
                {
                    Hashtable cultureStrings = mCultureResourcesHT[culture] as Hashtable;

                    if (cultureStrings != null)
                    {
                        object value = cultureStrings[key.ToLowerCSafe()];

                        if (value == null)
                        {
                            return null;
                        }

                        return value.ToString();
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Returns datasource of resources
        /// </summary>
        /// <param name="culture">Culture</param>
        public DataSet GetResourceDataSet(string culture)
        {
            if ((culture != null) && (mCultureResourcesDS != null))
            {
                // Returns the DataSet object held in the cache, so rows a caller edits in it are
                // what SaveFile later writes.
                return mCultureResourcesDS[culture.ToLowerCSafe()] as DataSet;
            }

            return null;
        }


        /// <summary>
        /// Deletes a resource string from the collection
        /// </summary>
        /// <param name="key">Key from the resource file</param>
        /// <param name="culture">Culture</param>
        /// <param name="dontSave">If true, the file will not be saved</param>
        public void DeleteResourceString(string key, string culture, bool dontSave = false)
        {
            // A null key or culture makes the call do nothing, without error.
            if ((key == null) || (culture == null))
            {
                return;
            }

            key = key.ToLowerCSafe();
            culture = culture.ToLowerCSafe();

            // Update data source
            if ((mCultureResourcesDS != null) && mCultureResourcesDS.ContainsKey(culture))
            {
                DataSet resources = mCultureResourcesDS[culture] as DataSet;
                if ((resources != null) && (resources.Tables.Count > 0) && (resources.Tables[0].Rows.Count > 0))
                {
                    // Find relies on the primary key LoadFiles sets on the data column; the key
                    // was lowercased to match how rows are stored.
                    DataRow row = resources.Tables[0].Rows.Find(key);
                    if (row != null)
                    {
                        resources.Tables[0].Rows.Remove(row);
                    }
                }
            }

            // The DataSet has to be updated before this block because SaveFile writes the rows of
            // the DataSet, not the entries of this Hashtable.
            if ((mCultureResourcesHT != null) && mCultureResourcesHT.ContainsKey(culture))
            {
                Hashtable resources = mCultureResourcesHT[culture] as Hashtable;

                if (resources != null)
                {
                    // Remove from the cached resources
                    resources.Remove(key);

                    // Save the file only if required
                    if (!dontSave)
                    {
                        // The save path comes from the Hashtable's "@@" entry; if that entry is
                        // absent, nothing is written.
                        object filenameObj = resources[FILENAME_KEY];
                        if (filenameObj != null)
                        {
                            SaveFile(filenameObj.ToString(), culture);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sets a resource string into the collection
        /// </summary>
        /// <param name="key">Key from the resource file</param>
        /// <param name="value">Value</param>
        /// <param name="culture">Culture</param>
        /// <param name="dontSave">If true, the file will not be saved</param>
        public void SetResourceString(string key, string value, string culture, bool dontSave = false)
        {
            if ((key == null) || (culture == null))
            {
                return;
            }

            key = key.ToLowerCSafe();
            culture = culture.ToLowerCSafe();

            // Update data source
            if ((mCultureResourcesDS != null) && mCultureResourcesDS.ContainsKey(culture))
            {
                DataSet resources = mCultureResourcesDS[culture] as DataSet;
                if ((resources != null) && (resources.Tables.Count > 0))
                {
                    // Any existing row is removed before adding, since adding a second row with
                    // the same primary key would throw a constraint exception.
                    DataRow row = resources.Tables[0].Rows.Find(key);
                    if (row != null)
                    {
                        resources.Tables[0].Rows.Remove(row);
                    }
                    resources.Tables[0].Rows.Add(key, value);
                }
            }

            // If the culture was never loaded, neither cache has an entry and the call changes
            // nothing and saves nothing.
            if ((mCultureResourcesHT != null) && mCultureResourcesHT.ContainsKey(culture))
            {
                Hashtable resources = mCultureResourcesHT[culture] as Hashtable;

                if (resources != null)
                {
                    // Update/add to the cached resources
                    resources[key] = value;

                    // Save the file only if required
                    if (!dontSave)
                    {
                        object filenameObj = resources[FILENAME_KEY];
                        if (filenameObj != null)
                        {
                            SaveFile(filenameObj.ToString(), culture);
                        }
                    }
                }
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Saves the specified resource file
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <param name="culture">Culture</param>
        protected void SaveFile(string filename, string culture)
        {
            if ((mCultureResourcesDS != null) && mCultureResourcesDS.ContainsKey(culture))
            {
                DataSet resources = mCultureResourcesDS[culture] as DataSet;

                // Writes only when the table has both expected columns; otherwise the file on disk
                // is left untouched.
                if ((resources != null) && (resources.Tables.Count > 0) &&
                    resources.Tables[0].Columns.Contains(COL_DATA) && resources.Tables[0].Columns.Contains(COL_VALUE))
                {
                    if (resources.Tables[0].Rows.Count == 0)
                    {
                        // Mono's writer writes nothing before its first resource, so a file without strings is written here
                        System.IO.File.WriteAllText(filename, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<root />");
                        return;
                    }

                    // The file is overwritten as a whole from the table, so keys loaded from every
                    // file listed for the culture end up in this one file.
                    ResXResourceWriter rsxw = new ResXResourceWriter(filename);

                    foreach (DataRow row in resources.Tables[0].Rows)
                    {
                        if ((row[COL_DATA] != null) && (row[COL_VALUE] != null))
                        {
                            string key = row[COL_DATA].ToString();
                            string value = row[COL_VALUE].ToString();

                            ResXDataNode node = new ResXDataNode(key, value);

                            rsxw.AddResource(node);
                        }
                    }

                    // Generate emits the collected nodes; it has to run before Close, which
                    // releases the file.
                    rsxw.Generate();
                    rsxw.Close();
                }
            }
        }


        /// <summary>
        /// Loads the specified resource files
        /// </summary>
        /// <param name="resourceFiles">Resource files full paths</param>
        /// <param name="culture">Culture</param>
        protected void LoadFiles(string[] resourceFiles, string culture)
        {
            // Files loaded without a culture are cached under the empty string; callers reach them
            // by passing "" rather than null.
            if (culture == null)
            {
                culture = string.Empty;
            }

            culture = culture.ToLowerCSafe();


            // Prepare the hashtables
            if ((mCultureResourcesDS == null) || (mCultureResourcesHT == null))
            {
                mCultureResourcesDS = new Hashtable();
                mCultureResourcesHT = new Hashtable();
            }

            DataSet ds;

            // Check if culture already has resources
            if (!mCultureResourcesDS.ContainsKey(culture))
            {
                // New culture: one table with columns data and value, keyed on data so Rows.Find
                // works in later set and delete calls.
                ds = new DataSet();
                ds.Tables.Add();
                ds.Tables[0].Columns.Add(COL_DATA);
                ds.Tables[0].Columns.Add(COL_VALUE);
                ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns[COL_DATA] };

                mCultureResourcesDS.Add(culture, ds);
            }
            else
            {
                // Use existing resources
                ds = mCultureResourcesDS[culture] as DataSet;
            }


            Hashtable resources;

            // Check if culture already has resources
            if (!mCultureResourcesHT.ContainsKey(culture))
            {
                resources = new Hashtable();

                // Save the filename
                resources[FILENAME_KEY] = resourceFiles[0];
                mCultureResourcesHT.Add(culture, resources);
            }
            else
            {
                // Use existing resources
                resources = mCultureResourcesHT[culture] as Hashtable;
            }

            // For each file
            foreach (string file in resourceFiles)
            {
                // Blank or nonexistent entries are skipped without error.
                if ((file.Trim() != string.Empty) && File.Exists(file))
                {
                    StreamReader stream = null;
                    XmlReader reader = null;

                    try
                    {
                        // Create reader settings
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // CloseInput makes closing the XmlReader close the stream it reads from as
                        // well.
                        settings.CloseInput = true;

                        stream = StreamReader.New(file);
                        reader = XmlReader.Create(stream, settings);
                        // Walks each data element below the first root element: read its name
                        // attribute, then the text of the next value element, then move on to the
                        // next data element until none remain.
                        if (reader.ReadToFollowing("root"))
                        {
                            if (reader.ReadToDescendant(COL_DATA))
                            {
                                do
                                {
                                    // If there is no name attribute, the reader stays on the
                                    // element and the check below skips this data element.
                                    reader.MoveToAttribute("name");
                                    if (reader.NodeType == XmlNodeType.Attribute && reader.Name == "name")
                                    {
                                        // Names are lowercased on load, which is what makes every
                                        // later lookup case-insensitive.
                                        string name = reader.Value.ToLowerCSafe();

                                        if (reader.ReadToFollowing(COL_VALUE))
                                        {
                                            // ReadElementContentAsString returns the element's
                                            // text and moves the reader past its end tag.
                                            string value = reader.ReadElementContentAsString();

                                            // Add resource
                                            resources[name] = value;

                                            // A key already loaded, from an earlier file or an
                                            // earlier load, is replaced, so with "a.resx;b.resx" a
                                            // key in both files keeps b.resx's value.
                                            DataRow existingRow = ds.Tables[0].Rows.Find(name);
                                            if (existingRow != null)
                                            {
                                                ds.Tables[0].Rows.Remove(existingRow);
                                            }
                                            ds.Tables[0].Rows.Add(name, value);
                                        }
                                    }
                                }
                                while (reader.ReadToFollowing(COL_DATA));
                            }
                        }
                    }
                    finally
                    {
                        // Runs even if parsing throws; the exception still reaches the caller of
                        // the constructor.
                        if (reader != null)
                        {
                            reader.Close();
                        }

                        if (stream != null)
                        {
                            ((System.IO.TextReader)stream).Close();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
