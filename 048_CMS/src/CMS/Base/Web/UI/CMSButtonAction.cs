namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Action of a button with more actions: its text, name, tooltip and client script.
    /// </summary>
    public class CMSButtonAction
    {
        /// <summary>
        /// Text of the action.
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Name of the action.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Tooltip of the action.
        /// </summary>
        public string ToolTip { get; set; }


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
