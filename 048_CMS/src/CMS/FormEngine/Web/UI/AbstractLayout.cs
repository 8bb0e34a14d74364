using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.FormEngine.Web.UI
{
    /// <summary>
    /// Base of the layouts of a form: adds the labels, editing controls and error labels of the fields to the form panel.
    /// </summary>
    public abstract class AbstractLayout
    {
        private readonly BasicForm mForm;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Form</param>
        protected AbstractLayout(BasicForm form)
        {
            mForm = form;
        }


        /// <summary>
        /// Panel of the form the layout adds the controls to.
        /// </summary>
        public Panel FormPanel
        {
            get
            {
                return mForm.FormPanel;
            }
        }


        /// <summary>
        /// Creates the layout.
        /// </summary>
        public abstract void LoadLayout();


        /// <summary>
        /// Adds the control to the form panel.
        /// </summary>
        /// <param name="control">Control</param>
        protected void AddControlToPanel(Control control)
        {
            FormPanel.Controls.Add(control);
        }


        /// <summary>
        /// Adds the control of the field to the form panel.
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="field">Form field</param>
        protected void AddControlToPanel(Control control, FormFieldInfo field)
        {
            AddControlToPanel(control);
        }


        /// <summary>
        /// Creates the label of the field (its caption, else its name) and adds it to the form panel.
        /// </summary>
        /// <param name="field">Form field</param>
        /// <param name="addColon">If true, a colon follows the text</param>
        protected Label CreateFieldLabel(FormFieldInfo field, bool addColon)
        {
            string caption = field.GetPropertyValue(FormFieldPropertyEnum.FieldCaption);
            var label = new Label
            {
                ID = field.Name + "_lb",
                CssClass = "editing-form-label",
                Text = HTMLHelper.HTMLEncode(string.IsNullOrEmpty(caption) ? field.Name : ResHelper.LocalizeString(caption)) + (addColon ? ":" : "")
            };
            AddControlToPanel(label, field);

            return label;
        }


        /// <summary>
        /// Creates the editing control of the field (a text box) and registers it in the form.
        /// </summary>
        /// <param name="field">Form field</param>
        protected EditingFormControl CreateEditingFormControl(FormFieldInfo field)
        {
            var control = new EditingFormControl(field, new TextBoxControl { ID = field.Name + "_value" });
            mForm.FieldEditingControls[field.Name] = control;

            return control;
        }


        /// <summary>
        /// Creates the error label of the field, adds it to the form panel and registers it in the form.
        /// </summary>
        /// <param name="field">Form field</param>
        protected Label CreateErrorLabel(FormFieldInfo field)
        {
            var label = new Label { ID = field.Name + "_err", CssClass = "form-control-error", EnableViewState = false };
            mForm.FieldErrorLabels[field.Name] = label;
            AddControlToPanel(label, field);

            return label;
        }
    }
}
