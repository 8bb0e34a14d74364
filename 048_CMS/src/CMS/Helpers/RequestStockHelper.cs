using System;
using System.Collections.Generic;
using System.Linq;

using CMS.Base;

namespace CMS.Helpers
{
    /// <summary>
    /// Keeps the items of the current request. A request is served by one thread, so the items are kept per thread.
    /// </summary>
    public static class RequestStockHelper
    {
        #region "Variables"

        [ThreadStatic]
        private static Dictionary<string, object> mCurrentItems;

        #endregion


        #region "Properties"

        /// <summary>
        /// Items of the current request.
        /// </summary>
        internal static Dictionary<string, object> CurrentItems
        {
            get
            {
                return mCurrentItems ?? (mCurrentItems = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase));
            }
            set
            {
                mCurrentItems = value;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the item of the current request, or null if it is missing.
        /// </summary>
        /// <param name="key">Item key</param>
        public static object GetItem(string key)
        {
            object value;
            return CurrentItems.TryGetValue(key, out value) ? value : null;
        }


        /// <summary>
        /// Adds or replaces the item of the current request.
        /// </summary>
        /// <param name="key">Item key</param>
        /// <param name="value">Value</param>
        public static void Add(string key, object value)
        {
            CurrentItems[key] = value;
        }


        /// <summary>
        /// Returns a copy of the items of the current request, without those implementing <see cref="INotCopyThreadItem"/>.
        /// </summary>
        internal static Dictionary<string, object> GetItemsToCopy()
        {
            return CurrentItems.Where(item => !(item.Value is INotCopyThreadItem))
                               .ToDictionary(item => item.Key, item => item.Value, StringComparer.InvariantCultureIgnoreCase);
        }

        #endregion
    }
}
