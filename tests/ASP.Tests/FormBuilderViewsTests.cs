using System.Web.Mvc;

using Kentico.Content.Web.Mvc.Internal;
using Kentico.Forms.Web.Mvc;

using NUnit.Framework;

namespace ASP.Tests
{
    [TestFixture]
    public class FormBuilderViewsTests
    {
        private const string FORM_ITEM_EDIT_PATH = "~/Views/Shared/Kentico/FormBuilder/FormItemEditForm.cshtml";


        [Test]
        public void FormItemEditForm_InvalidField_ShowsErrorAlertSummaryAndFieldMessage()
        {
            var model = new FormItemEdit { SubmitUrl = "/save", FormComponents = new FormComponent[] { new EmailInputComponent { Name = "Email", Label = "E-mail", Required = true } } };
            var viewData = new ViewDataDictionary();
            viewData.ModelState.AddModelError("Email", "This field is required.");

            var html = ViewRenderer.Render(FORM_ITEM_EDIT_PATH, model, viewData);

            StringAssert.Contains("action=\"/save\"", html);
            StringAssert.Contains("ktc-alert-error", html);
            StringAssert.Contains("<li>E-mail: This field is required.</li>", html);
            StringAssert.Contains("name=\"Email.Email\"", html);
            StringAssert.Contains("<span class=\"field-validation-error ktc-field-validation-error\">This field is required.</span>", html);
            StringAssert.DoesNotContain("general.changessaved", html);
        }


        [Test]
        public void FormItemEditForm_Saved_ShowsSuccessAndCheckedNotification()
        {
            var model = new FormItemEdit { ChangesSavedMessage = true, SendNotificationEmail = true, FormComponents = new FormComponent[0] };

            var html = ViewRenderer.Render(FORM_ITEM_EDIT_PATH, model);

            StringAssert.Contains("ktc-alert-success", html);
            StringAssert.Contains("general.changessaved", html);
            StringAssert.IsMatch("id=\"SendNotificationEmail\" type=\"checkbox\" +checked", html);
            StringAssert.IsMatch("id=\"SendAutoResponderEmail\" type=\"checkbox\" +name=", html);
            StringAssert.DoesNotContain("ktc-alert-error", html);
        }


        [Test]
        public void PropertiesTab_RendersPropertyFieldsAndReportsValidation()
        {
            var model = new PropertiesPanel { FormFieldName = "Email", PropertiesFormComponents = new FormComponent[] { new TextAreaComponent { Name = "Tooltip", Value = "tip" } } };
            var viewData = new ViewDataDictionary();
            viewData.ModelState.AddModelError("Tooltip", "Too long.");

            var html = ViewRenderer.Render("~/Views/Shared/Kentico/FormBuilder/_PropertiesTab.cshtml", model, viewData);

            StringAssert.Contains("name=\"Tooltip.Value\"", html);
            StringAssert.Contains("formFieldName: \"Email\", isValid: false", html);
        }


        [Test]
        public void AuthenticationIframe_AcceptsListedHostnamesAndPostsToEndpoint()
        {
            var model = new AuthenticationIframeModel { AllowedHostnames = new[] { "admin.local", "admin2.local" }, AuthenticationEndpoint = "/auth/signin" };

            var html = ViewRenderer.Render("~/Views/Shared/Kentico/Authentication/AuthenticationIframe.cshtml", model);

            StringAssert.Contains("const allowedAdminHostnames = ['admin.local','admin2.local'];", html);
            StringAssert.Contains("fetch('/auth/signin'", html);
        }
    }
}
