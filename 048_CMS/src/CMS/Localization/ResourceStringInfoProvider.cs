using CMS.Base;

namespace CMS.Localization
{
    /// <summary>
    /// Provides the resource strings kept in memory.
    /// </summary>
    public static class ResourceStringInfoProvider
    {
        #region "Variables"

        /// <summary>
        /// Resource strings kept in memory, by code name.
        /// </summary>
        internal static readonly StringSafeDictionary<object> mStrings = new StringSafeDictionary<object>();

        #endregion


        #region "Methods"

        /// <summary>
        /// Removes the resource string from memory, so that it is loaded again when used.
        /// </summary>
        /// <param name="codeName">Resource string code name</param>
        public static void RemoveFromHashTable(string codeName)
        {
            mStrings.Remove(codeName);
        }

        #endregion
    }
}
