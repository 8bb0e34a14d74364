namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Stands in for a component that failed to load; its value is the error message.
    /// </summary>
    public class InvalidComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public string ErrorMessage
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/Invalid.cshtml";


        public override object GetValue() => ErrorMessage;
    }
}
