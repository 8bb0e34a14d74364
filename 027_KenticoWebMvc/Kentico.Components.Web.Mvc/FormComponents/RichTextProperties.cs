namespace Kentico.Components.Web.Mvc.FormComponents
{
    /// <summary>
    /// Properties of <see cref="RichTextComponent"/>.
    /// </summary>
    public class RichTextProperties
    {
        /// <summary>
        /// Gets or sets the tooltip of the editor.
        /// </summary>
        public string Tooltip
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the name of the editor's configuration.
        /// </summary>
        public string ConfigurationName
        {
            get;
            set;
        }
    }
}
