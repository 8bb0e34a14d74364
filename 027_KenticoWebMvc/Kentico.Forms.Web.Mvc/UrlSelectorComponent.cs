namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Selector of urls; the value is the selection.
    /// </summary>
    public class UrlSelectorComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/Selectors/FormComponents/UrlSelector.cshtml";


        public override object GetValue() => Value;
    }
}
