namespace CMS.Helpers
{
    /// <summary>
    /// Items of the virtual context of the current request, such as the preview settings.
    /// </summary>
    public static class VirtualContext
    {
        /// <summary>
        /// Prefix of the request stock keys of the virtual context items.
        /// </summary>
        public const string ITEM_KEY_PREFIX = "CMSVirtualContext.";


        /// <summary>
        /// Returns whether the item of the given name is set in the current request.
        /// </summary>
        /// <param name="name">Item name</param>
        public static bool ItemIsSet(string name)
        {
            return RequestStockHelper.GetItem(ITEM_KEY_PREFIX + name) != null;
        }
    }
}
