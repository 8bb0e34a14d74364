namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// A single check box with its label.
    /// </summary>
    public class CheckBoxComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public bool Value
        {
            get;
            set;
        }


        /// <summary>
        /// Gets the properties of the component.
        /// </summary>
        public CheckBoxProperties Properties
        {
            get;
        } = new CheckBoxProperties();


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/CheckBox.cshtml";


        public override object GetValue() => Value;
    }
}
