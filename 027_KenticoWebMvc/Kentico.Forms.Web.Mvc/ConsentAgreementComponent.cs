namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// A check box for agreeing to a consent.
    /// </summary>
    public class ConsentAgreementComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public bool ConsentChecked
        {
            get;
            set;
        }


        /// <summary>
        /// Gets the properties of the component.
        /// </summary>
        public ConsentAgreementProperties Properties
        {
            get;
        } = new ConsentAgreementProperties();


        /// <summary>
        /// Gets or sets whether the visitor may check the consent.
        /// </summary>
        public bool CheckboxEnabled
        {
            get;
            set;
        } = true;


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/ConsentAgreement.cshtml";


        public override object GetValue() => ConsentChecked;
    }
}
