using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// List of device descriptions.
    /// </summary>
    [XmlRoot("Devices")]
    [Serializable]
    public class DevicesList : List<DeviceInfoEntry>
    {
    }


}
