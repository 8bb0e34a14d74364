namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// One option of a selection list.
    /// </summary>
    public class HtmlOption
    {
        /// <summary>
        /// Gets or sets the submitted value.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the shown text.
        /// </summary>
        public string Text
        {
            get;
            set;
        }
    }
}
