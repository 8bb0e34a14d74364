namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Properties of <see cref="ConsentAgreementComponent"/>.
    /// </summary>
    public class ConsentAgreementProperties
    {
        /// <summary>
        /// Gets or sets the consent text, written as HTML.
        /// </summary>
        public string ConsentText
        {
            get;
            set;
        }
    }
}
