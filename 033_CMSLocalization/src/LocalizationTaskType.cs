using System;

namespace CMS.Localization
{
    /// <summary>
    /// Contains type names for the localization synchronization.
    /// </summary>
    public class LocalizationTaskType
    {
        /// <summary>
        /// Use for removing a string from the hash table.
        /// </summary>
        public static String RemoveString = "REMOVESTRING";
    }
}
