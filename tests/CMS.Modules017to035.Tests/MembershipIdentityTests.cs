using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using CMS.Membership;

using Kentico.Membership;

using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Builder;

using NUnit.Framework;

using Owin;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class MembershipIdentityTests
    {
        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("CMS_User", "CMS_UserSettings", "CMS_Role", "CMS_UserRole", "CMS_ExternalLogin");
        }


        /// <summary>Runs the request through the OWIN pipeline of the membership start-up and hands its context to the action.</summary>
        private static void Request(Func<IOwinContext, Task> action)
        {
            var app = new AppBuilder();
            new MembershipStartup().Configuration(app);
            app.Run(context => action(context));
            var pipeline = (Func<IDictionary<string, object>, Task>)app.Build(typeof(Func<IDictionary<string, object>, Task>));

            pipeline(new OwinContext().Environment).Wait();
        }


        [Test]
        public void User_IsCreatedFoundSignedInAndLockedOutWhenDisabled()
        {
            Request(async context =>
            {
                var manager = context.GetUserManager<KenticoUserManager>();
                var created = await manager.CreateAsync(new User { UserName = "andy", Email = "andy@localhost", Enabled = true }, "Secret1!");
                Assert.IsTrue(created.Succeeded, string.Join(", ", created.Errors));

                var user = await manager.FindByNameAsync("andy");
                Assert.AreEqual("andy@localhost", user.Email);
                Assert.IsTrue(await manager.CheckPasswordAsync(user, "Secret1!"));
                Assert.IsFalse(await manager.CheckPasswordAsync(user, "Wrong1!"));
                Assert.AreEqual(SignInStatus.Success, await context.Get<KenticoSignInManager>().PasswordSignInAsync("andy", "Secret1!", false, false));

                user.Enabled = false;
                await manager.UpdateAsync(user);
                Assert.IsTrue(await manager.IsLockedOutAsync(user.Id));
                Assert.AreEqual(SignInStatus.LockedOut, await context.Get<KenticoSignInManager>().PasswordSignInAsync("andy", "Secret1!", false, false));
            });
        }


        [Test]
        public void UserRolesAndLogins_AreStoredWithTheUser()
        {
            var role = new RoleInfo { RoleName = "Editors", RoleDisplayName = "Editors" };
            role.Insert();

            Request(async context =>
            {
                var manager = context.GetUserManager<KenticoUserManager>();
                await manager.CreateAsync(new User { UserName = "bob", Enabled = true });
                var user = await manager.FindByNameAsync("bob");

                await manager.AddToRoleAsync(user.Id, "Editors");
                await manager.AddLoginAsync(user.Id, new UserLoginInfo("Google", "g-42"));

                CollectionAssert.AreEqual(new[] { "Editors" }, await manager.GetRolesAsync(user.Id));
                Assert.AreEqual("bob", (await manager.FindAsync(new UserLoginInfo("Google", "g-42"))).UserName);
                Assert.ThrowsAsync<NotSupportedException>(() => manager.AccessFailedAsync(user.Id));
            });
        }


        [Test]
        public void CoreIdentityUser_MapsToTheCmsUserAndItsPasswordHash()
        {
            var user = new ApplicationUser { UserName = "carol", FullName = "Carol Smith", Email = "carol@localhost", Enabled = true };
            var hash = new Kentico.Membership.PasswordHasher<ApplicationUser>().HashPassword(user, "Secret1!");
            var userInfo = new UserInfo();
            user.MapToUserInfo(userInfo);
            userInfo.SetValue("UserPassword", hash);
            UserInfo.Provider.Set(userInfo);

            var mapped = new ApplicationUser(UserInfo.Provider.Get("carol"));
            Assert.AreEqual("Carol Smith", mapped.FullName);
            Assert.AreEqual("Carol Smith", userInfo.UserNickName);
            Assert.AreEqual(hash, mapped.PasswordHash);
            var hasher = new Kentico.Membership.PasswordHasher<ApplicationUser>();
            Assert.AreEqual(Microsoft.AspNetCore.Identity.PasswordVerificationResult.Success, hasher.VerifyHashedPassword(mapped, mapped.PasswordHash, "Secret1!"));
            Assert.AreEqual(Microsoft.AspNetCore.Identity.PasswordVerificationResult.Failed, hasher.VerifyHashedPassword(mapped, mapped.PasswordHash, "Wrong1!"));
        }
    }
}
