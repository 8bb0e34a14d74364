namespace CMS.UIControls
{
    /// <summary>
    /// Context of a page of the user interface: the object it edits.
    /// </summary>
    public class UIContext
    {
        /// <summary>
        /// ID of the edited object, 0 for none.
        /// </summary>
        public int ObjectID { get; set; }
    }
}
