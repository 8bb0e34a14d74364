namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Selector of paths; the value is the selection.
    /// </summary>
    public class PathSelectorComponent : FormComponent
    {
        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        public override string ViewPath => "~/Views/Shared/Kentico/Selectors/FormComponents/PathSelector.cshtml";


        public override object GetValue() => Value;
    }
}
