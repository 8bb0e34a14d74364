namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Action of a button group, optionally with an icon or as an icon only.
    /// </summary>
    public class CMSButtonGroupAction : CMSButtonAction
    {
        /// <summary>
        /// CSS class of the icon, empty for none.
        /// </summary>
        public string IconCssClass { get; set; }


        /// <summary>
        /// Indicates if the button shows the icon only.
        /// </summary>
        public bool UseIconButton { get; set; }
    }
}
