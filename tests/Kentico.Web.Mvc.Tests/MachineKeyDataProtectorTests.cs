using System;
using System.Security.Cryptography;

using Kentico.Web.Mvc.Internal;

using NUnit.Framework;

namespace Kentico.Web.Mvc.Tests
{
    [TestFixture]
    public class MachineKeyDataProtectorTests
    {
        [Test]
        public void Protect_UnprotectsOnlyUnderTheSamePurposes()
        {
            var data = new byte[] { 1, 2, 3 };
            var provider = new MachineKeyDataProtectionProvider();

            var protectedData = provider.CreateProtector(new[] { "sign-in" }).Protect(data);

            CollectionAssert.AreNotEqual(data, protectedData);
            CollectionAssert.AreEqual(data, provider.CreateProtector(new[] { "sign-in" }).Unprotect(protectedData));
            Assert.Throws<CryptographicException>(() => provider.CreateProtector(new[] { "other" }).Unprotect(protectedData));
        }


        [Test]
        public void CreateProtector_WithoutPurpose_Throws()
        {
            var provider = new MachineKeyDataProtectionProvider();

            Assert.Throws<ArgumentException>(() => provider.CreateProtector(new string[0]));
            Assert.Throws<ArgumentException>(() => provider.CreateProtector(new[] { "a", "" }));
        }
    }
}
