namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// A multi-line text input.
    /// </summary>
    public class TextAreaComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/_TextArea.cshtml";


        public override object GetValue() => Value;
    }
}
