using System;
using System.IO;
using System.Security.Principal;

using CMS.AspNet.Platform.Internal;
using CMS.Base;
using CMS.DataEngine;

using Kentico.Forms.Web.Mvc;
using Kentico.Forms.Web.Mvc.Internal;

using NUnit.Framework;

namespace ASP.Tests
{
    [TestFixture]
    public class InlineEditorViewsTests
    {
        private const string DROPDOWN_EDITOR_PATH = "~/Views/Shared/Kentico/InlineEditors/_DropdownEditor.cshtml";
        private static readonly IPrincipal editor = new GenericPrincipal(new GenericIdentity("mvc-editor"), new string[0]);


        /// <summary>
        /// Starts the CMS application as a System.Web site on the test database, with the signed-in editor's user row.
        /// </summary>
        [OneTimeSetUp]
        public void StartApplication()
        {
            ConnectionHelper.ConnectionString = Environment.GetEnvironmentVariable("CMS_ASP_TEST_CONNECTION_STRING") ?? "Host=127.0.0.1;Port=5432;Database=cms_asp_tests;Username=cms;Password=cms";
            ConnectionHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "CMS.sql")), null);
            var userName = new QueryDataParameters { { "@UserName", editor.Identity.Name } };
            if (ConnectionHelper.ExecuteScalar("SELECT COUNT(*) FROM CMS_User WHERE UserName = @UserName", userName).ToString() == "0")
            {
                ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_User (UserName) VALUES (@UserName)", userName);
            }

            SystemContext.IsWebSite = true;
            typeof(HttpContextExtensions).Assembly.GetTypes();
            CMSApplication.PreInit();
            CMSApplication.Init();
        }


        [Test]
        public void DropdownEditor_OffersOptionsUnderPlaceholderOrSaysThereAreNone()
        {
            var model = new DropdownEditorViewModel
            {
                PropertyName = "Badge",
                LabelKey = "badge.label",
                NoOptionsMessageKey = "badge.nooptions",
                Options = new[] { new HtmlOption { Value = "inline", Text = "Inline" } },
                Selected = "inline"
            };

            var html = ViewRenderer.Render(DROPDOWN_EDITOR_PATH, model, user: editor);

            StringAssert.Contains("<div class=\"ktc-dropdown-editor\" data-inline-editor=\"kentico-dropdown-editor\" data-property-name=\"Badge\">", html);
            StringAssert.Contains("<label for=\"Selected\">badge.label</label>", html);
            StringAssert.Contains("dropdown.selectoption</option>", html);
            StringAssert.Contains("<option selected=\"selected\" value=\"inline\">Inline</option>", html);

            model.Options = new HtmlOption[0];
            StringAssert.Contains("<option value=\"\">badge.nooptions</option>", ViewRenderer.Render(DROPDOWN_EDITOR_PATH, model, user: editor));
        }
    }
}
