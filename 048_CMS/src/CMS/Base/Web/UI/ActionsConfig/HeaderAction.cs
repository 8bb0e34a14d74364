namespace CMS.Base.Web.UI.ActionsConfig
{
    /// <summary>
    /// Action of the page header: a button that runs a client script.
    /// </summary>
    public class HeaderAction
    {
        /// <summary>
        /// Text of the button.
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Client script run by a click.
        /// </summary>
        public string OnClientClick { get; set; }


        /// <summary>
        /// Indicates if the action is enabled.
        /// </summary>
        public bool Enabled { get; set; } = true;
    }
}
