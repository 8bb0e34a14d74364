using System.Collections.Generic;
using System.Data;

using CMS.Base;
using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Device info data container class.
    /// </summary>
    /// <remarks>
    /// This is a virtual object type.
    /// Data is taken from the device data set and translated into a DataRow.
    /// You may not save/update this object kind directly, use <see cref="DeviceInfoProvider"/>'s methods.
    /// </remarks>
    internal class DeviceInfo : AbstractInfo<DeviceInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.device";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(DeviceInfoProvider), OBJECT_TYPE, "CMS.DeviceInfo", null, null, null, "DeviceName", "DeviceDisplayName", null, null, null, null)
        {
            IsVirtualObject = true
        };
        

        /// <summary>
        /// Constructor for de-serialization.
        /// </summary>
        public DeviceInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor. Creates an object using a dataRow.
        /// </summary>
        /// <param name="dr">DataRow with the object data</param>
        public DeviceInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }


        /// <summary>
        /// Returns a list of column names.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            // These include UserAgents and DeviceDisplayName, the columns
            // CurrentDeviceInfo.LoadDeviceName reads from DeviceInfoDataSet rows, so renaming them
            // here or there breaks the name lookup.
            return CombineColumnNames("DeviceName", "DeviceDisplayName", "DeviceWidth", "DeviceHeight", "DeviceIsMobile", "UserAgents");
        }


        /// <summary>
        /// Returns query for all data in the object.
        /// </summary>
        protected override IDataQuery GetDataQueryInternal()
        {
            // Queries run over the DeviceInfoDataSet.Data set rather than a stored table, matching
            // IsVirtualObject in TYPEINFO, so nothing is saved through this object.
            return new DataQuery().WithSource(DeviceInfoDataSet.Data); 
        }
    }
}
