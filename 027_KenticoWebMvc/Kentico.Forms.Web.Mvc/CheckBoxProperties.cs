namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Properties of <see cref="CheckBoxComponent"/>.
    /// </summary>
    public class CheckBoxProperties
    {
        /// <summary>
        /// Gets or sets the text of the check box's label; may hold resource string macros.
        /// </summary>
        public string Text
        {
            get;
            set;
        }
    }
}
