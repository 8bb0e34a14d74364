namespace CMS.OnlineForms
{
    /// <summary>
    /// Events of the form records.
    /// </summary>
    public static class BizFormItemEvents
    {
        /// <summary>
        /// Raised around the insertion of a form record (a form submission).
        /// </summary>
        public static BizFormItemHandler Insert = new BizFormItemHandler();
    }
}
