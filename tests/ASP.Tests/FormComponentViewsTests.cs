using System.Web.Mvc;

using CMS.DocumentEngine;
using CMS.Helpers;
using CMS.OnlineForms;

using Kentico.Components.Web.Mvc.FormComponents;
using Kentico.Forms.Web.Mvc;
using Kentico.Web.Mvc;

using NUnit.Framework;

namespace ASP.Tests
{
    [TestFixture]
    public class FormComponentViewsTests
    {
        private static ViewDataDictionary EditorAttributes(object attributes)
        {
            var viewData = new ViewDataDictionary();
            viewData[ViewDataDictionaryExtensions.EDITOR_HTML_ATTRIBUTES_KEY] = HtmlHelper.AnonymousObjectToHtmlAttributes(attributes);
            return viewData;
        }


        [Test]
        public void CheckBox_TakesTooltipFromEditorAttributesAndLocalizesLabel()
        {
            var component = new CheckBoxComponent { Value = true };
            component.Properties.Text = "Agree with {$general.terms$}";

            var html = ViewRenderer.Render(component.ViewPath, component, EditorAttributes(new { title = "tip" }));

            StringAssert.Contains("<span class=\"ktc-checkbox\" title=\"tip\">", html);
            StringAssert.Contains("checked=\"checked\"", html);
            StringAssert.Contains("<label for=\"Value\">Agree with general.terms</label>", html);

            component.Properties.Text = " ";
            StringAssert.Contains("<label for=\"Value\">&nbsp;</label>", ViewRenderer.Render(component.ViewPath, component));
        }


        [Test]
        public void ConsentAgreement_NotEnabled_RendersDisabledCheckBoxAndConsentAsHtml()
        {
            var component = new ConsentAgreementComponent { CheckboxEnabled = false };
            component.Properties.ConsentText = "I agree with the <b>terms</b>.";

            var html = ViewRenderer.Render(component.ViewPath, component);

            StringAssert.Contains("disabled=\"disabled\"", html);
            StringAssert.Contains("<label for=\"ConsentChecked\">I agree with the <b>terms</b>.</label>", html);
        }


        [Test]
        public void EmailInput_OverridesEditorType()
        {
            var component = new EmailInputComponent { Email = "a@b.c" };

            var html = ViewRenderer.Render(component.ViewPath, component, EditorAttributes(new { type = "text" }));

            StringAssert.Contains("type=\"email\"", html);
            StringAssert.Contains("value=\"a@b.c\"", html);
        }


        [Test]
        public void Invalid_EncodesMessage()
        {
            var component = new InvalidComponent { ErrorMessage = "<b>failed</b>" };

            StringAssert.Contains("<div class=\"ktc-error-message\">&lt;b&gt;failed&lt;/b&gt;</div>", ViewRenderer.Render(component.ViewPath, component));
        }


        [Test]
        public void RichText_WrapsEditorUnderFieldIdAndEncodesValueForScript()
        {
            var component = new RichTextComponent { Value = "<p>\"x\"</p>" };

            var html = ViewRenderer.Render(component.ViewPath, component);

            StringAssert.Contains("<div id=\"Value-wrapper\"", html);
            StringAssert.Contains("document.getElementById(\"Value-wrapper\")", html);
            StringAssert.Contains("html: \"\\u003cp\\u003e\\\"x\\\"\\u003c/p\\u003e\"", html);
        }


        [Test]
        public void Recaptcha_NotConfigured_ShowsConfigurationError()
        {
            var component = new RecaptchaComponent();
            StringAssert.Contains("recaptcha.error.invalidconfiguration.v2", ViewRenderer.Render(component.ViewPath, component));

            component.IsV3 = true;
            StringAssert.Contains("recaptcha.error.invalidconfiguration.v3", ViewRenderer.Render(component.ViewPath, component));
        }


        [Test]
        public void Recaptcha_V3WithFloatingBadge_RendersInlineWithInformation()
        {
            var component = new RecaptchaComponent
            {
                IsV3 = true,
                PublicKeyV3 = "key3",
                FormComponentContext = new BizFormComponentContext { FormInfo = new BizFormInfo { FormName = "contact-us" } }
            };
            RequestStockHelper.Add(VirtualContext.ITEM_KEY_PREFIX + "fb", true);
            try
            {
                var html = ViewRenderer.Render(component.ViewPath, component);

                StringAssert.Contains("ktc-alert-info", html);
                StringAssert.Contains("contact_us_submit", html);
                StringAssert.Contains("'sitekey': 'key3'", html);
                StringAssert.Contains("'badge': 'inline'", html);
            }
            finally
            {
                RequestStockHelper.Add(VirtualContext.ITEM_KEY_PREFIX + "fb", null);
            }
        }


        [Test]
        public void ComparisonTypeSelector_SelectsCurrentComparison()
        {
            var component = new ComparisonTypeSelectorComponent<NumericFieldComparisonTypes> { ComparisonType = NumericFieldComparisonTypes.IsLessThan };

            StringAssert.Contains("<option selected=\"selected\" value=\"IsLessThan\">", ViewRenderer.Render(component.ViewPath, component));
        }


        [Test]
        public void AttachmentSelector_Disabled_KeepsSelectionInDisabledInputAndShowsItems()
        {
            var component = new AttachmentSelectionComponent<DocumentAttachment> { Value = "report.pdf", Disabled = true };

            var html = ViewRenderer.Render(component.ViewPath, component);

            StringAssert.Contains("<div class=\"kentico-formbuilder-selector ktc-selector\">", html);
            StringAssert.Contains("<input disabled=\"disabled\" id=\"Value\" name=\"Value\" type=\"hidden\" value=\"report.pdf\" />", html);
            StringAssert.Contains("<div class=\"attachment-item\">report.pdf</div>", html);
        }
    }
}
