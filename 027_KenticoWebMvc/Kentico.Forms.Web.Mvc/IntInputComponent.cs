namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// An input for a whole number.
    /// </summary>
    public class IntInputComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public int? Number
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/_IntInput.cshtml";


        public override object GetValue() => Number;
    }
}
