using System.Web.UI.WebControls;

namespace CMS.FormEngine.Web.UI
{
    /// <summary>
    /// Editing control of a form field: holds the form control that edits the field's value.
    /// </summary>
    public class EditingFormControl : PlaceHolder
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="field">Form field</param>
        /// <param name="nestedControl">Form control that edits the value</param>
        public EditingFormControl(FormFieldInfo field, FormEngineUserControl nestedControl)
        {
            FieldInfo = field;
            NestedControl = nestedControl;
            ID = field.Name;
            Controls.Add(nestedControl);
        }


        /// <summary>
        /// Form field.
        /// </summary>
        public FormFieldInfo FieldInfo { get; private set; }


        /// <summary>
        /// Form control that edits the value.
        /// </summary>
        public FormEngineUserControl NestedControl { get; private set; }


        /// <summary>
        /// Value of the field.
        /// </summary>
        public object Value
        {
            get
            {
                return NestedControl.Value;
            }
            set
            {
                NestedControl.Value = value;
            }
        }
    }
}
