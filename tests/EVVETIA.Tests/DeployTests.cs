using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVVETIA.Classes;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// The deployment profiles, read from profiles.xml in the current directory.
    /// </summary>
    public class DeployTests : EvvetiaTestBase
    {
        [Test]
        public void SelectingAProfileWithADamagedPassword_ShowsTheProfileWithoutThePassword()
        {
            string directory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(TempFolder);
            try
            {
                var profile = new AzureDeployProfile { ProfileName = "production", HostedServiceName = "service", DataCenterLocation = "West Europe", SqlPassword = "damaged" };
                using (var writer = new StreamWriter("profiles.xml"))
                {
                    new XmlSerializer(typeof(List<AzureDeployProfile>)).Serialize(writer, new List<AzureDeployProfile> { profile });
                }

                using (var form = new FormDeploy())
                {
                    Get<ComboBox>(form, "cbProfiles").SelectedItem = "production";

                    Assert.That(Get<TextBox>(form, "tbServiceName").Text, Is.EqualTo("service"));
                    Assert.That(Get<TextBox>(form, "tbSqlPassword").Text, Is.Empty);
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(directory);
            }
        }
    }
}
