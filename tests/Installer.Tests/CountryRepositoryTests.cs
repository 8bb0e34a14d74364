using NUnit.Framework;

using WPFInstaller;

namespace Installer.Tests
{
    /// <summary>
    /// The country lookup of the licence step over the embedded Countries.xml.
    /// </summary>
    [TestFixture]
    public class CountryRepositoryTests
    {
        [Test]
        public void GetCountryByCode_IgnoresCase_AndReturnsNullForUnknownCode()
        {
            var repository = new CountryRepository();

            Assert.That(repository.GetCountryByCode("cze").Name, Is.EqualTo("Czech Republic"));
            Assert.That(repository.GetCountryByCode("XXX"), Is.Null);
        }
    }
}
