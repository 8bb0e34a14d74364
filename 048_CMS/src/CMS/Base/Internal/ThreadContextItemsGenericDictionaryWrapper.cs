using System.Collections.Generic;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Request items kept in a generic dictionary.
    /// </summary>
    public class ThreadContextItemsGenericDictionaryWrapper : IThreadContextItems
    {
        private readonly IDictionary<object, object> mItems;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="items">Wrapped dictionary</param>
        public ThreadContextItemsGenericDictionaryWrapper(IDictionary<object, object> items)
        {
            mItems = items;
        }


        /// <summary>
        /// Gets or sets the item; a missing item reads as null.
        /// </summary>
        /// <param name="key">Item key</param>
        public object this[object key]
        {
            get
            {
                return mItems.TryGetValue(key, out var value) ? value : null;
            }
            set
            {
                mItems[key] = value;
            }
        }
    }
}
