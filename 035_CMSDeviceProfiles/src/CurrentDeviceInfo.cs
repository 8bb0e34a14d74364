/*
 * Captures what the current request's device can do, once, at construction. LoadProperties asks
 * the 51Degrees provider which properties its data set declares and copies each non-null value
 * from the request's browser capabilities into a dictionary with lowercase keys. That dictionary
 * is wrapped in a read-only DeviceDataContainer. The typed properties read the container and fall
 * back to false, 0 or an empty list when a value is missing. For a non-premium data set, the
 * constructor also looks up a display name by matching the user agent against DeviceInfoDataSet
 * rows. RegisterColumns publishes the values as named columns, and writes are rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using CMS.Base;
using CMS.DataEngine;
using CMS.Core;
using CMS.Helpers;

using FiftyOne.Foundation.Mobile.Detection;
using FiftyOne.Foundation.Mobile.Detection.Entities;
using FiftyOne.Foundation.Mobile.Detection.Entities.Memory;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Represents current device information.
    /// </summary>
    public class CurrentDeviceInfo : AbstractDataContainer<CurrentDeviceInfo>
    {
        #region "Variables"

        /// <summary>
        /// Assigned exactly once, at the end of every constructor path; Data returns it, and it is
        /// null until then.
        /// </summary>
        private readonly DeviceDataContainer mData;
        /// <summary>
        /// Empty means "not computed yet", so the DeviceName getter keeps retrying until it can
        /// build a value.
        /// </summary>
        private string mDeviceName = string.Empty;

        #endregion


        #region "Properties"

        /// <summary>
        /// Device vendor
        /// </summary>
        public string HardwareVendor
        {
            get
            {
                // The container returns an empty string, not null, for a missing key, so this
                // yields "" when the vendor is unknown.
                return Data["hardwarevendor"] as string;
            }
        }


        /// <summary>
        /// Device model
        /// </summary>
        public List<string> HardwareName
        {
            get
            {
                string hardwareName = ValidationHelper.GetString(Data["hardwarename"], string.Empty);
                if (!string.IsNullOrEmpty(hardwareName))
                {
                    // Splits the pipe-separated list and drops empty segments, e.g. "Galaxy
                    // S||GT-I9000" gives two entries; the split is redone on every access.
                    return hardwareName.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                // Returns an empty list rather than null when there is no value, so callers can
                // check Count directly.
                return new List<string>();
            }
        }


        /// <summary>
        /// Is Crawler
        /// </summary>
        public bool IsCrawler
        {
            get
            {
                // A missing key comes back as an empty string, which converts to the default
                // false.
                return ValidationHelper.GetBoolean(Data["iscrawler"], false);
            }
        }


        /// <summary>
        /// Is Mobile
        /// </summary>
        public bool IsMobile
        {
            get
            {
                return ValidationHelper.GetBoolean(Data["ismobile"], false);
            }
        }


        /// <summary>
        /// Is Tablet
        /// </summary>
        public bool IsTablet
        {
            get
            {
                return ValidationHelper.GetBoolean(Data["istablet"], false);
            }
        }


        /// <summary>
        /// Screen height in pixels
        /// </summary>
        public int ScreenPixelsHeight
        {
            get
            {
                // A missing or non-numeric value gives 0, so MaxScreenSize can also be 0.
                return ValidationHelper.GetInteger(Data["screenpixelsheight"], 0);
            }
        }


        /// <summary>
        /// Screen width in pixels
        /// </summary>
        public int ScreenPixelsWidth
        {
            get
            {
                return ValidationHelper.GetInteger(Data["screenpixelswidth"], 0);
            }
        }


        /// <summary>
        /// Maximum screen dimension
        /// </summary>
        public int MaxScreenSize
        {
            get
            {
                // Orientation does not matter: 480 wide by 800 high gives 800, and so does 800 by
                // 480.
                return Math.Max(ScreenPixelsWidth, ScreenPixelsHeight);
            }
        }


        /// <summary>
        /// Indicates, if current device profile contains premium information
        /// </summary>
        public bool HasPremiumInformation
        {
            get;
            // Set only by LoadProperties, so it stays false on the disabled path and when the
            // provider has no data set.
            private set;
        }


        /// <summary>
        /// UserAgent of current device info
        /// </summary>
        public string UserAgent
        {
            get
            {
                // Read from the current request on each access rather than stored in Data.
                return BrowserHelper.GetUserAgent();
            }
        }


        /// <summary>
        /// Device display name
        /// </summary>
        public string DeviceName
        {
            get
            {
                // Lazily builds "Vendor - FirstName", e.g. vendor "Samsung" and names "Galaxy
                // S|GT-I9000" give "Samsung - Galaxy S"; with no hardware names it stays empty.
                if (string.IsNullOrEmpty(mDeviceName))
                {
                    List<string> hardwareName = HardwareName;
                    if (hardwareName.Count > 0)
                    {
                        mDeviceName = string.Format("{0} - {1}", HardwareVendor, hardwareName[0]);
                    }
                }
                return mDeviceName;
            }
            set
            {
                // A non-empty value set here, such as the one from LoadDeviceName, wins, because
                // the getter composes a name only when the field is empty.
                mDeviceName = value;
            }
        }


        /// <summary>
        /// Device data
        /// </summary>
        [RegisterColumn]
        public ISimpleDataContainer Data
        {
            get
            {
                return mData;
            }
        }

        #endregion 


        /// <summary>
        /// Object constructor. Initializes the fields.
        /// </summary>
        public CurrentDeviceInfo()
        {
            // Filled by LoadProperties and handed to DeviceDataContainer as the backing store.
            Dictionary<string, string> data = new Dictionary<string, string>();

            // Handle special case of installer
            if (ConnectionHelper.IsConnectionStringInitialized && !DeviceContext.FiftyOneDegreesEnabled)
            {
                // With a connection string present and 51Degrees disabled, the container is empty
                // and every property returns its default.
                mData = new DeviceDataContainer(data);
                return;
            }

            // Must run first, because it sets HasPremiumInformation, which decides whether the
            // name lookup happens.
            LoadProperties(data);
            if (!HasPremiumInformation)
            {
                LoadDeviceName();
            }
            // Data stays null until here, so nothing called earlier in the constructor may read
            // Data; LoadDeviceName only uses UserAgent and the DeviceName setter.
            mData = new DeviceDataContainer(data);
        }


        private void LoadDeviceName()
        {
            // Scans the rows in order and takes the first whose UserAgents text contains the
            // trimmed request user agent; later matches are ignored, and if none match, DeviceName
            // falls back to the vendor/name composition.
            var dataSet = DeviceInfoDataSet.Data;
            if (!DataHelper.DataSourceIsEmpty(dataSet))
            {
                string userAgent = UserAgent;
                if (!string.IsNullOrEmpty(userAgent))
                {
                    userAgent = userAgent.Trim();
                    foreach (System.Data.DataRow row in dataSet.Tables[0].Rows)
                    {
                        string temp = Convert.ToString(row["UserAgents"]);
                        if (temp.IndexOfCSafe(userAgent, true) >= 0)
                        {
                            DeviceName = row["DeviceDisplayName"] as string;
                            break;
                        }
                    }
                }
            }
        }


        private void LoadProperties(Dictionary<string, string> data)
        {
            // Load data from provider
            var wp = WebProvider.ActiveProvider;
            // Without a provider or data set, it logs a warning and leaves the dictionary empty
            // and HasPremiumInformation false.
            if ((wp == null) || (wp.DataSet == null))
            {
                CoreServices.EventLog.LogEvent("W", "FiftyOne Degrees", "MissingDeviceData", "Could not load the devices data package.");
                return;
            }

            // Both the provider and its data set are known non-null here, so IsPremium's own null
            // check cannot return false for that reason.
            HasPremiumInformation = IsPremium(wp);

            PropertiesList providerProperties = wp.DataSet.Properties;
            foreach (Property property in providerProperties)
            {
                // Ensure property name
                string propName = property.Name;

                // Get property value
                string value = HttpContext.Current.Request.Browser[propName];
                // Null values are skipped, so those keys later read as an empty string through the
                // container.
                if (value != null)
                {
                    // Keys are lowercased to match the lowercased lookups in DeviceDataContainer;
                    // Dictionary.Add throws if two property names differ only by case.
                    data.Add(propName.ToLowerCSafe(), value);
                }
            }
        }


        /// <summary>
        /// Defines columns
        /// </summary>
        protected override void RegisterColumns()
        {
            base.RegisterColumns();

            RegisterColumn("HardwareVendor", x => x.HardwareVendor);
            // Columns without a typed property read Data directly; the casing of the key is
            // irrelevant because lookups are lowercased, and a missing value yields an empty
            // string.
            RegisterColumn("HardwareModel", x => x.Data["HardwareModel"]);
            RegisterColumn("HardwareName", x => x.HardwareName);
            RegisterColumn("IsCrawler", x => x.IsCrawler);
            RegisterColumn("IsMobile", x => x.IsMobile);
            RegisterColumn("IsTablet", x => x.IsTablet);
            RegisterColumn("ScreenPixelsHeight", x => x.ScreenPixelsHeight);
            RegisterColumn("ScreenPixelsWidth", x => x.ScreenPixelsWidth);
            RegisterColumn("MaxScreenSize", x => x.MaxScreenSize);
            RegisterColumn("BitsPerPixel", x => x.Data["BitsPerPixel"]);
            RegisterColumn("SupportedBearers", x => x.Data["SupportedBearers"]);
            RegisterColumn("HasCamera", x => x.Data["HasCamera"]);
            RegisterColumn("HasKeypad", x => x.Data["HasKeypad"]);
            RegisterColumn("HasQwertyPad", x => x.Data["HasQwertyPad"]);
            RegisterColumn("HasTouchScreen", x => x.Data["HasTouchScreen"]);
            RegisterColumn("HasTrackPad", x => x.Data["HasTrackPad"]);
            RegisterColumn("HasVirtualQwerty", x => x.Data["HasVirtualQwerty"]);
            RegisterColumn("PlatformVendor", x => x.Data["PlatformVendor"]);
            RegisterColumn("PlatformName", x => x.Data["PlatformName"]);
            RegisterColumn("PlatformVersion", x => x.Data["PlatformVersion"]);
            RegisterColumn("BrowserVendor", x => x.Data["BrowserVendor"]);
            RegisterColumn("BrowserName", x => x.Data["BrowserName"]);
            RegisterColumn("BrowserVersion", x => x.Data["BrowserVersion"]);
            RegisterColumn("HtmlVersion", x => x.Data["HtmlVersion"]);
            RegisterColumn("Javascript", x => x.Data["Javascript"]);
            RegisterColumn("CookiesCapable", x => x.Data["CookiesCapable"]);
            RegisterColumn("LayoutEngine", x => x.Data["LayoutEngine"]);
            RegisterColumn("CcppAccept", x => x.Data["CcppAccept"]);
            RegisterColumn("StreamingAccept", x => x.Data["StreamingAccept"]);
            RegisterColumn("UserAgent", x => x.UserAgent);
            RegisterColumn("DeviceName", x => x.DeviceName);
        }


        /// <summary>
        /// Setting values is not allowed with this container.
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        public override bool SetValue(string columnName, object value)
        {
            // All values are fixed at construction, so any write, through this or through Data's
            // indexer, throws.
            throw new NotSupportedException("Setting values is not allowed with this container.");
        }


        /// <summary>
        /// Returns TRUE if given provider is premium
        /// </summary>
        public static bool IsPremium(Provider provider)
        {
            // A missing provider or data set counts as non-premium.
            if ((provider == null) || (provider.DataSet == null))
            {
                return false;
            }

            // The decision rests only on the data set name's prefix, e.g. "PremiumV3" or
            // "UltimateV3" gives true and "Lite" gives false.
            return provider.DataSet.Name.StartsWithCSafe("Premium") ||
                   provider.DataSet.Name.StartsWithCSafe("Ultimate");
        }
    }
}
