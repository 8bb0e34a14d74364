using System.IO;

using NUnit.Framework;

namespace InstallationHelper.Tests
{
    [TestFixture]
    public class InstallationProfileTests
    {
        [Test]
        public void Deserialize_LoadsAndValidatesSections()
        {
            using (var temp = new TempFolder())
            {
                string file = temp.Write("profile.xml", @"<InstallationProfile>
  <Notification Enabled=""true"" Server=""localhost:2525"" From=""setup@example.test"" Subject="""" SSL=""false"" />
  <Licenses><License LicenseDomain=""localhost"" License=""KEY-1 "" /></Licenses>
  <Modules><Module CodeName=""Forums"" /><Module CodeName=""Unknown"" /></Modules>
</InstallationProfile>");
                temp.Write("catalog.xml", @"<Catalog><Modules><Module CodeName=""forums"" DisplayName=""Forums"" /></Modules></Catalog>");

                var profile = new InstallationProfile();
                profile.ComponentProvider.InstallationCatalog = Path.Combine(temp.Path, "catalog.xml");
                profile.Deserialize(file);

                Assert.That(profile.NotificationInfo.Server, Is.EqualTo("localhost:2525"));
                Assert.That(profile.LicensesInfo.Licences, Is.EqualTo(new[] { "localhost\tKEY-1" }));

                // To and Subject are required once notifications are enabled: the e-mail is switched off.
                string message = profile.NotificationInfo.ValidateAttributesMessage();
                Assert.That(message, Does.Contain("'To'").And.Contain("'Subject'"));
                Assert.That(profile.NotificationInfo.Enabled, Is.False);

                Assert.That(profile.ValidateLists(), Does.Contain("Unknown").And.Not.Contain("Forums"));
                Assert.That(profile.ModulesInfo.CreateList().Count, Is.EqualTo(2));
            }
        }

        [Test]
        public void ValidateAttributesMessage_ReportsUnreadableValue()
        {
            using (var temp = new TempFolder())
            {
                string file = temp.Write("profile.xml", @"<InstallationProfile><Notification Enabled=""maybe"" /></InstallationProfile>");
                var profile = new InstallationProfile();
                profile.Deserialize(file);

                Assert.That(profile.ValidateSettings(), Does.Contain("'maybe'"));
            }
        }

        [Test]
        public void Serialize_RoundTrips()
        {
            using (var temp = new TempFolder())
            {
                var profile = new InstallationProfile();
                profile.NotificationInfo.To = "admin@example.test";
                profile.IISInfo.DeleteExisting = DeleteExistingEnum.Yes;
                string file = Path.Combine(temp.Path, "profile.xml");
                profile.Serialize(file);

                var loaded = new InstallationProfile();
                loaded.Deserialize(file);
                Assert.That(loaded.NotificationInfo.To, Is.EqualTo("admin@example.test"));
                Assert.That(loaded.IISInfo.DeleteExisting, Is.EqualTo(DeleteExistingEnum.Yes));
            }
        }
    }
}
