namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Side of the button its drop-down items are aligned to.
    /// </summary>
    public enum CMSMultiButtonDropDownItemsAlignment
    {
        /// <summary>
        /// Aligned to the left side.
        /// </summary>
        Left,

        /// <summary>
        /// Aligned to the right side.
        /// </summary>
        Right
    }
}
