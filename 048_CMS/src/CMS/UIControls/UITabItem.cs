namespace CMS.UIControls
{
    /// <summary>
    /// Tab of a tab menu: its text, index and the URL it leads to.
    /// </summary>
    public class UITabItem
    {
        /// <summary>
        /// Text of the tab.
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Index of the tab.
        /// </summary>
        public int Index { get; set; }


        /// <summary>
        /// URL the tab leads to.
        /// </summary>
        public string RedirectUrl { get; set; }
    }
}
