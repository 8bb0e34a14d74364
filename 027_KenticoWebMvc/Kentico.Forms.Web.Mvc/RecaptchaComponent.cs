namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// A reCAPTCHA challenge (version 2 check box or version 3 score); the value is the answer token.
    /// </summary>
    public class RecaptchaComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the answer token.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets whether version 3 is used.
        /// </summary>
        public bool IsV3
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the public key of version 2.
        /// </summary>
        public string PublicKey
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the public key of version 3.
        /// </summary>
        public string PublicKeyV3
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the language of the challenge.
        /// </summary>
        public string Language
        {
            get;
            set;
        }


        /// <summary>
        /// Gets whether the public key of the used version is set.
        /// </summary>
        public bool IsConfigured => !string.IsNullOrEmpty(IsV3 ? PublicKeyV3 : PublicKey);


        /// <summary>
        /// Gets the properties of the component.
        /// </summary>
        public RecaptchaProperties Properties
        {
            get;
        } = new RecaptchaProperties();


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/_Recaptcha.cshtml";


        public override object GetValue() => Value;
    }
}
