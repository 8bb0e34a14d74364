namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Selector of objects; the value is the selection.
    /// </summary>
    public class ObjectSelectorComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/Selectors/FormComponents/ObjectSelector.cshtml";


        public override object GetValue() => Value;
    }
}
