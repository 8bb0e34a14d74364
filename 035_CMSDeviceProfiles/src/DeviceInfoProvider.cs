using System.Web;

using CMS.DataEngine;
using CMS.Helpers;
using CMS.Base;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Class providing "CMS_DeviceProfile" related management.
    /// </summary>
    class DeviceInfoProvider : AbstractInfoProvider<DeviceProfileInfo, DeviceInfoProvider>
    {
        protected override ObjectQuery<DeviceProfileInfo> GetObjectQueryInternal()
        {
            return new ObjectQuery<DeviceProfileInfo>().WithSource(DeviceInfoDataSet.Data);
        }
    }
}
