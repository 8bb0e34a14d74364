namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// A single-line input for an e-mail address.
    /// </summary>
    public class EmailInputComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public string Email
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/EmailInput.cshtml";


        public override object GetValue() => Email;
    }
}
