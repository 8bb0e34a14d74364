/*
 * Holds one Azure deployment profile's settings for XmlSerializer, with the profile name stored as
 * an attribute and each other property stored as a child element named after the property.
 */
using System.Xml.Serialization;

namespace EVVETIA.Classes
{
    [XmlRoot("AzureDeployProfile")]
    public class AzureDeployProfile
    {
        /// <summary>
        /// Serialized as the name attribute on the AzureDeployProfile root element.
        /// </summary>
        [XmlAttribute("name")]
        public string ProfileName { get; set; }

        public string DataCenterLocation { get; set; }
        public string HostedServiceName { get; set; }
        public string StorageName { get; set; }
        public string StorageAccessKey { get; set; }
        public string SubscriptionID { get; set; }
        /// <summary>
        /// The element name follows the property name, so renaming it makes existing XML leave it
        /// unset.
        /// </summary>
        public string CertificateThumbrint { get; set; }
        /// <summary>
        /// Independent flags: nothing here stops both slots being set, or neither.
        /// </summary>
        public bool ProductionSlot { get; set; }
        public bool StagingSlot { get; set; }
        public string SqlServerName { get; set; }
        public string SqlLogin { get; set; }
        public string SqlPassword { get; set; }
        public string SqlDatabaseName { get; set; }
        public bool RemoteDesktopEnabled { get; set; }
        public string RemoteDesktopUsername { get; set; }
        public string RemoteDesktopPassword { get; set; }
        public string RemoteDesktopCertificatePath { get; set; }
        public string RemoteDesktopCertificatePassword { get; set; }
    }
}
