/*
 * Builds an in-memory table of known devices, caches it in a static field and serves filtered,
 * sorted and paged copies of it. The first read of Data calls LoadData. That gives an empty table
 * when 51Degrees detection is off. With a premium provider it fills the table from detection
 * profiles, keeping one row per vendor and model pair. Otherwise it deserializes devices.xml into
 * a DevicesList of DeviceInfoEntry objects. Each entry passes through AddDevice into the schema
 * defined by GetEmptyDataset. GetData copies matching rows out of the cache, so callers never page
 * or trim the cached table itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using CMS.Base;
using CMS.Core;
using CMS.EventLog;
using CMS.Helpers;
using CMS.SiteProvider;

using FiftyOne.Foundation;
using FiftyOne.Foundation.Mobile.Detection;
using FiftyOne.Foundation.Mobile.Detection.Entities;

using DataSet = System.Data.DataSet;


namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Data set with devices information.
    /// </summary>
    public static class DeviceInfoDataSet
    {
        #region "Variables"

        /// <summary>
        /// Cached device table; LoadData never returns null, so once set it is not reloaded.
        /// </summary>
        private static DataSet mData;
        /// <summary>
        /// Set only inside LoadData, when the active provider is premium.
        /// </summary>
        private static bool mHasPremiumData;

        #endregion


        #region "Properties"

        /// <summary>
        /// Data set.
        /// </summary>
        public static DataSet Data
        {
            get
            {
                // An empty table is cached too, so disabled detection or a failed load is not
                // retried on later reads.
                if (mData == null)
                {
                    mData = LoadData();                    
                }

                return mData;
            }
        }


        /// <summary>
        /// If true, CMS has premium device database.
        /// </summary>
        public static bool HasPremiumData
        {
            get
            {
                // Reading Data first forces LoadData to run, which is what sets mHasPremiumData;
                // without it the flag could be read before any load.
                return (Data != null) && mHasPremiumData;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Gets device records.
        /// </summary>
        public static DataSet GetData(string where, string orderBy, int topN, int offset, int maxRecords, ref int totalRecords)
        {
            // Prepare new empty dataset
            DataSet resultDataSet = GetEmptyDataset();

            // Adjust 'N string to support DataTable.Select-like condition
            if (where != null)
            {
                where = where.Replace(" N'", " '")
                             .Replace("(N'", "('");
            }

            // Apply where condition and copy filtered rows to the new dataset
            var rows = Data.Tables[0].Select(where, orderBy);
            // topN limits the filtered, sorted rows before paging is applied. Zero or a negative
            // value keeps every row.
            foreach (var row in (topN > 0) ? rows.Take(topN) : rows)
            {
                // ImportRow copies each row into the new table, so the paging below does not alter
                // the cached data.
                resultDataSet.Tables[0].ImportRow(row);
            }

            return DataHelper.TrimDataSetPage(resultDataSet, offset, maxRecords, ref totalRecords);
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Loads data.
        /// </summary>
        private static DataSet LoadData()
        {
            // The schema is created up front, so every return path, including disabled detection
            // and errors, yields a table with the expected columns.
            DataSet data = GetEmptyDataset();

            if (!DeviceContext.FiftyOneDegreesEnabled)
            {
                return data;
            }

            try
            {
                Provider provider = WebProvider.ActiveProvider;


                // The provider type decides the source: detection profiles for premium data,
                // otherwise the XML file.
                if (CurrentDeviceInfo.IsPremium(provider))
                {
                    mHasPremiumData = true;

                    // Get daset from provider
                    FiftyOne.Foundation.Mobile.Detection.Entities.DataSet ds = provider.DataSet;

                    // Get properties
                    Property hardwareVendorProperty = ds.GetProperty("HardwareVendor");
                    Property hardwareModelProperty = ds.GetProperty("HardwareModel");
                    Property screenPixelsWidthProperty = ds.GetProperty("ScreenPixelsWidth");
                    Property screenPixelsHeightProperty = ds.GetProperty("ScreenPixelsHeight");
                    Property isMobileProperty = ds.GetProperty("IsMobile");

                    // Keyed by the generated system name, so duplicate vendor and model pairs from
                    // many profiles collapse into one entry.
                    Dictionary<string, DeviceInfoEntry> allDevices = new Dictionary<string, DeviceInfoEntry>();

                    foreach (Profile profile in ProfilesHelper.GetProfiles(ds))
                    {
                        // Get device data
                        Value[] values = profile.Values;

                        // Get provider info
                        string vendor = values.FirstOrDefault(val => val.Property.Equals(hardwareVendorProperty)).ToString("unknown");
                        // The "unknown" fallback for a missing value matches the case-insensitive
                        // "Unknown" test below, so profiles lacking a vendor or model are skipped.
                        string model = values.FirstOrDefault(val => val.Property.Equals(hardwareModelProperty)).ToString("unknown");

                        // Add new item
                        if (!vendor.EqualsCSafe("Unknown", true) && !model.EqualsCSafe("Unknown", true))
                        {
                            // Missing screen sizes become 0.
                            int width = values.FirstOrDefault(val => val.Property.Equals(screenPixelsWidthProperty)).ToInteger(0);
                            int height = values.FirstOrDefault(val => val.Property.Equals(screenPixelsHeightProperty)).ToInteger(0);
                            bool isMobile = values.FirstOrDefault(val => val.Property.Equals(isMobileProperty)).ToBool();

                            // Append all entries with the same name
                            string name = String.Format("{0}_{1}", vendor, model).Replace(" ", "_");
                            // The first profile seen for a name wins, and later profiles with the
                            // same name are ignored even if their screen values differ. Example:
                            // vendor "Apple" and model "iPhone 6" give the name "Apple_iPhone_6"
                            // and the display name "Apple - iPhone 6".
                            if (!allDevices.ContainsKey(name))
                            {
                                DeviceInfoEntry device = new DeviceInfoEntry(){ Name = name, DeviceName = String.Format("{0} - {1}", vendor, model), ScreenWidth = width, ScreenHeight = height, IsMobile = isMobile };
                                allDevices.Add(name, device);
                            }
                        }
                    }

                    // Add all devices to the table
                    foreach (DeviceInfoEntry device in allDevices.Values)
                    {
                        // Profile-based entries carry no user agents, so their UserAgents column
                        // is an empty string.
                        AddDevice(data, device);
                    }
                }
                else
                {
                    // Get data from XML file
                    if (HttpContext.Current != null)
                    {
                        // Get the physical path of the file
                        string xmlPath = HttpContext.Current.Server.MapPath("~/App_Data/CMSModules/DeviceProfiles/devices.xml");

                        // Runs only when there is a current HTTP request. Without one the table
                        // stays empty and nothing is logged. A missing file throws and ends in the
                        // catch below.
                        using (IO.FileStream fs = IO.FileStream.New(xmlPath, IO.FileMode.Open, IO.FileAccess.Read))
                        {
                            // Deserialize XML file to list of entries
                            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(DevicesList));
                            // A null result leaves the table empty rather than failing.
                            DevicesList deserializedMap = serializer.Deserialize(fs) as DevicesList;

                            if (deserializedMap != null)
                            {
                                // Add each user device entry into the dataset
                                foreach (DeviceInfoEntry device in deserializedMap)
                                {
                                    AddDevice(data, device);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in the returned table and get cached.
                // mHasPremiumData also stays true if it was already set.
                EventLogProvider.LogException("DeviceInfo", "LOADDATA", ex);
            }

            return data;
        }


        /// <summary>
        /// Adds device to the data.
        /// </summary>
        /// <param name="ds">Target dataset</param>
        /// <param name="device">Device to be added</param>
        private static void AddDevice(DataSet ds, DeviceInfoEntry device)
        {
            string userAgents = String.Empty;
            if ((device.UserAgents != null) && (device.UserAgents.Count > 0))
            {
                // Each agent is trimmed and joined with "$"; for example [" A ", "B"] becomes
                // "A$B". A null or empty list stores an empty string.
                userAgents = String.Join("$", device.UserAgents.Select(delegate(string s) { return s.Trim(); } ));
            }

            // Values are positional and must follow the column order in GetEmptyDataset. Name
            // fills DeviceName and DeviceName fills DeviceDisplayName.
            ds.Tables[0].Rows.Add(new object[] { device.Name, device.DeviceName, device.ScreenWidth, device.ScreenHeight, device.IsMobile, userAgents });
        }


        /// <summary>
        /// Gets the new empty dataset.
        /// </summary>
        private static DataSet GetEmptyDataset()
        {
            // Create empty dataset with table structure needed
            DataSet dataset = new DataSet();

            // GetData and AddDevice address this table as Tables[0], so it must stay the first
            // table.
            DataTable table = new DataTable("devices");
            dataset.Tables.Add(table);
            table.Columns.Add(new DataColumn("DeviceName", typeof(string)));
            table.Columns.Add(new DataColumn("DeviceDisplayName", typeof(string)));
            table.Columns.Add(new DataColumn("DeviceWidth", typeof(int)));
            table.Columns.Add(new DataColumn("DeviceHeight", typeof(int)));
            table.Columns.Add(new DataColumn("DeviceIsMobile", typeof(bool)));
            table.Columns.Add(new DataColumn("UserAgents", typeof(string)));

            return dataset;
        }

        #endregion
    }


    /// <summary>
    /// Represents single device information item.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType("Device")]
    public class DeviceInfoEntry
    {
        /// <summary>
        /// System name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name
        {
            // Becomes the DeviceName column and the key used to remove duplicate profile entries.
            // From XML it is read from the name attribute.
            get;
            set;
        }


        /// <summary>
        /// Display name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("displayname")]
        public string DeviceName
        {
            // Becomes the DeviceDisplayName column. For profile data it is formatted as "Vendor -
            // Model".
            get;
            set;
        }


        /// <summary>
        /// Screen width.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("width", DataType = "int")]
        public int ScreenWidth
        {
            get;
            set;
        }


        /// <summary>
        /// Screen height.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("height", DataType = "int")]
        public int ScreenHeight
        {
            get;
            set;
        }


        /// <summary>
        /// Is mobile.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("mobile", DataType = "boolean")]
        public bool IsMobile
        {
            get;
            set;
        }


        /// <summary>
        /// List of user agents used for recognition.
        /// </summary>
        [System.Xml.Serialization.XmlElement("UserAgent")]
        public System.Collections.Generic.List<string> UserAgents { get; set; }
    }
}
