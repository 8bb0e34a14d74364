using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;

using CMS.DataEngine;
using CMS.Membership;

using Microsoft.Owin;
using Microsoft.Owin.Builder;

using MvcHost.Controllers;

using NUnit.Framework;

using Owin;

namespace MvcHost.Tests
{
    [TestFixture]
    public class SignInTests
    {
        private readonly string mRunId = Guid.NewGuid().ToString("N").Substring(0, 8);


        /// <summary>
        /// Starts the CMS application on the test database with an enabled and a disabled user made for the run.
        /// </summary>
        [OneTimeSetUp]
        public void StartApplication()
        {
            ConnectionHelper.ConnectionString = Environment.GetEnvironmentVariable("CMS_MVCHOST_TEST_CONNECTION_STRING") ?? "Host=127.0.0.1;Port=5432;Database=cms_mvchost_tests;Username=cms;Password=cms";
            ConnectionHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "CMS.sql")), null);
            CMSApplication.Init();

            foreach (var enabled in new[] { true, false })
            {
                var user = new UserInfo { UserName = UserName(enabled), Enabled = enabled, UserGUID = Guid.NewGuid() };
                user.SetValue("UserSecurityStamp", Guid.NewGuid().ToString());
                user.SetValue("UserPassword", UserInfoProvider.GetPasswordHash("Secret1!", UserInfoProvider.NewPasswordFormat, user.UserSalt));
                UserInfo.Provider.Set(user);
            }
        }


        private string UserName(bool enabled) => (enabled ? "mvchost-enabled-" : "mvchost-disabled-") + mRunId;


        /// <summary>
        /// Runs one request through the host's OWIN start-up; the action runs at its end with the request's OWIN and HTTP contexts.
        /// </summary>
        private static IOwinContext Request(Func<IOwinContext, HttpContextBase, Task> action, string cookie = null)
        {
            var app = new AppBuilder();
            // The cookie's data protection over the machine key, as Microsoft.Owin.Host.SystemWeb hands it on
            app.Properties["security.DataProtectionProvider"] = new Func<string[], Tuple<Func<byte[], byte[]>, Func<byte[], byte[]>>>(purposes =>
                Tuple.Create<Func<byte[], byte[]>, Func<byte[], byte[]>>(data => MachineKey.Protect(data, purposes), data => MachineKey.Unprotect(data, purposes)));
            new Startup().Configuration(app);
            var context = new OwinContext();
            app.Run(owinContext => action(owinContext, CreateHttpContext(owinContext)));
            if (cookie != null)
            {
                context.Request.Headers["Cookie"] = cookie;
            }

            // As a server does, the callbacks registered for the response headers run once the pipeline is through, the last one first
            var sendingHeaders = new Stack<Action>();
            context.Set<Action<Action<object>, object>>("server.OnSendingHeaders", (callback, state) => sendingHeaders.Push(() => callback(state)));

            ((Func<IDictionary<string, object>, Task>)app.Build(typeof(Func<IDictionary<string, object>, Task>)))(context.Environment).Wait();
            while (sendingHeaders.Count > 0)
            {
                sendingHeaders.Pop()();
            }

            return context;
        }


        /// <summary>
        /// HTTP context of System.Web that hands on the OWIN environment as Microsoft.Owin.Host.SystemWeb does.
        /// </summary>
        private static HttpContextBase CreateHttpContext(IOwinContext owinContext)
        {
            var httpContext = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "", "", new StringWriter()));
            httpContext.Items["owin.Environment"] = owinContext.Environment;

            return new HttpContextWrapper(httpContext);
        }


        private IOwinContext SignIn(string userName, string password, out ContentResult result, out int statusCode)
        {
            ContentResult content = null;
            int status = 0;
            var context = Request(async (owinContext, httpContext) =>
            {
                var controller = new AccountController();
                controller.ControllerContext = new ControllerContext(httpContext, new RouteData(), controller);
                content = (ContentResult)await controller.SignIn(userName, password);
                status = httpContext.Response.StatusCode;
            });

            result = content;
            statusCode = status;
            return context;
        }


        [Test]
        public void EnabledUser_IsSignedInByTheCookieThatTheWebApiControllerReads()
        {
            var context = SignIn(UserName(true), "Secret1!", out var result, out var statusCode);

            Assert.AreEqual("Success", result.Content);
            Assert.AreEqual(200, statusCode);
            var cookie = context.Response.Headers["Set-Cookie"];
            StringAssert.StartsWith(".AspNet.ApplicationCookie=", cookie);

            string signedInUser = null;
            Request((owinContext, httpContext) =>
            {
                signedInUser = new SignedInUserController { User = owinContext.Authentication.User }.Get();
                return Task.CompletedTask;
            }, cookie.Split(';')[0]);
            Assert.AreEqual(UserName(true), signedInUser);
        }


        [Test]
        public void DisabledUser_IsLockedOutWithoutCookie()
        {
            var context = SignIn(UserName(false), "Secret1!", out var result, out var statusCode);

            Assert.AreEqual("LockedOut", result.Content);
            Assert.AreEqual(401, statusCode);
            Assert.IsNull(context.Response.Headers["Set-Cookie"]);
        }
    }
}
