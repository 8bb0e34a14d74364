using CMS.Membership;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class MembershipTests
    {
        [Test]
        public void TokenPasscode_IsValidInItsFirstFiveCharactersForItsIterationOnly()
        {
            var validator = new TokenValidator(KeySizeEnum.KeySize256);
            string passcode = validator.GetPasscodeFromCredentials("TOKEN1", "Admin", 5);

            Assert.IsTrue(validator.IsPasscodeValid(passcode.Substring(0, 5), "TOKEN1", "admin", 5));
            Assert.IsFalse(validator.IsPasscodeValid(passcode.Substring(0, 5), "TOKEN1", "admin", 6));
            Assert.IsFalse(validator.IsPasscodeValid(passcode.Substring(0, 6), "TOKEN1", "admin", 5));
        }


        [Test]
        public void TokenValidator_UsesTheGivenSalt()
        {
            string passcode = new TokenValidator(KeySizeEnum.KeySize256).GetPasscodeFromCredentials("TOKEN1", "Admin", 5);

            Assert.AreEqual(passcode, new TokenValidator(new Salt("TOKEN1", 5), KeySizeEnum.KeySize256).GetPasscodeFromCredentials("TOKEN1", "Admin", 5));
            Assert.AreNotEqual(passcode, new TokenValidator(new Salt("TOKEN2", 5), KeySizeEnum.KeySize256).GetPasscodeFromCredentials("TOKEN1", "Admin", 5));
        }
    }
}
