using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

using CMS.DocumentEngine;
using CMS.MediaLibrary;
using CMS.OnlineForms;

using Kentico.Components.Web.Mvc.FormComponents;
using Kentico.Forms.Web.Mvc;

namespace MvcHost.Controllers
{
    /// <summary>
    /// The form builder's screen for editing a form item (view FormItemEditForm), here with one field of each
    /// form component made for the run. A post binds the fields and reports each required field left empty.
    /// </summary>
    public class FormItemEditController : Controller
    {
        private const string VIEW_PATH = "~/Views/Shared/Kentico/FormBuilder/FormItemEditForm.cshtml";


        [HttpGet]
        public ActionResult Index()
        {
            return View(VIEW_PATH, CreateModel(CreateComponents()));
        }


        [HttpPost]
        public ActionResult Index(bool sendNotificationEmail = false, bool sendAutoResponderEmail = false)
        {
            var components = CreateComponents();
            foreach (var component in components)
            {
                var binder = ModelBinders.Binders.GetBinder(component.GetType());
                var bindingContext = new ModelBindingContext
                {
                    ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(() => component, component.GetType()),
                    ModelName = component.Name,
                    ModelState = ModelState,
                    ValueProvider = ValueProvider
                };
                binder.BindModel(ControllerContext, bindingContext);

                if (component.Required && IsEmpty(component.GetValue()))
                {
                    ModelState.AddModelError(component.Name, "This field is required.");
                }
            }

            var model = CreateModel(components);
            model.SendNotificationEmail = sendNotificationEmail;
            model.SendAutoResponderEmail = sendAutoResponderEmail;
            model.ChangesSavedMessage = ModelState.IsValid;

            return View(VIEW_PATH, model);
        }


        private FormItemEdit CreateModel(IEnumerable<FormComponent> components)
        {
            return new FormItemEdit { SubmitUrl = Url.Action("Index"), FormComponents = components, FormId = 1, FormItemId = 1 };
        }


        private static bool IsEmpty(object value) => value == null || value is string text && text.Trim().Length == 0 || value is bool flag && !flag;


        private static List<FormComponent> CreateComponents()
        {
            var formContext = new BizFormComponentContext { FormInfo = new BizFormInfo { FormName = "contact-us" } };
            var comparison = new ComparisonTypeSelectorComponent<NumericFieldComparisonTypes> { Name = "Comparison", Label = "Comparison" };
            var recaptcha = new RecaptchaComponent { Name = "Captcha", Label = "Captcha", PublicKey = "run-public-key", Language = "en", FormComponentContext = formContext };
            var checkBox = new CheckBoxComponent { Name = "Newsletter", Label = "Newsletter" };
            checkBox.Properties.Text = "Send me the newsletter";
            var consent = new ConsentAgreementComponent { Name = "Consent", Label = "Consent", Required = true };
            consent.Properties.ConsentText = "I agree with the <b>terms</b>.";
            var richText = new RichTextComponent { Name = "Body", Label = "Body" };
            richText.Properties.Tooltip = "Formatted text";

            return new List<FormComponent>
            {
                new EmailInputComponent { Name = "Email", Label = "E-mail", Required = true },
                new IntInputComponent { Name = "Age", Label = "Age" },
                new TextAreaComponent { Name = "Message", Label = "Message", Required = true },
                checkBox,
                consent,
                richText,
                recaptcha,
                comparison,
                new InvalidComponent { Name = "Broken", Label = "Broken", ErrorMessage = "Component 'Rating' could not be loaded." },
                new AttachmentSelectionComponent<DocumentAttachment> { Name = "Attachment", Label = "Attachment", Value = "report.pdf" },
                new AttachmentSelectionComponent<MediaFileInfo> { Name = "Media", Label = "Media", Disabled = true, SelectorViewPath = "~/Views/Shared/Kentico/Selectors/FormComponents/MediaFilesSelector.cshtml" },
                new ObjectSelectorComponent { Name = "Object", Label = "Object" },
                new PageSelectorComponent { Name = "Page", Label = "Page", Value = "/home" },
                new PathSelectorComponent { Name = "Path", Label = "Path" },
                new UrlSelectorComponent { Name = "Url", Label = "URL" }
            };
        }
    }
}
