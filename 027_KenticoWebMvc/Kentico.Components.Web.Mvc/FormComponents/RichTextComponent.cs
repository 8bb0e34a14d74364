using System.Web.Mvc;

using Kentico.Forms.Web.Mvc;

namespace Kentico.Components.Web.Mvc.FormComponents
{
    /// <summary>
    /// A rich text editor with a preview; the value is HTML.
    /// </summary>
    public class RichTextComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the HTML value, bound from a post without request validation.
        /// </summary>
        [AllowHtml]
        public string Value
        {
            get;
            set;
        }


        /// <summary>
        /// Gets the properties of the component.
        /// </summary>
        public RichTextProperties Properties
        {
            get;
        } = new RichTextProperties();


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/RichText.cshtml";


        public override object GetValue() => Value;
    }
}
