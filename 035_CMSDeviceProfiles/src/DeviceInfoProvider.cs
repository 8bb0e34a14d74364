/*
 * Supplies device objects to the data engine by running object queries over the cached in-memory
 * device table instead of a database.
 */
using System.Web;

using CMS.DataEngine;
using CMS.Helpers;
using CMS.Base;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Class providing "CMS_DeviceProfile" related management.
    /// </summary>
    class DeviceInfoProvider : AbstractInfoProvider<DeviceInfo, DeviceInfoProvider>
    {
        protected override ObjectQuery<DeviceInfo> GetObjectQueryInternal()
        {
            return new ObjectQuery<DeviceInfo>().WithSource(DeviceInfoDataSet.Data);
        }
    }
}
