using System.Collections.Generic;

namespace CMS.Base
{
    /// <summary>
    /// Dictionary whose indexer returns the default value for a missing key.
    /// </summary>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Value type</typeparam>
    public class SafeDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SafeDictionary()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="comparer">Key comparer</param>
        public SafeDictionary(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets the value of the key, or the default value if the key is missing. Sets the value of the key.
        /// </summary>
        /// <param name="key">Key</param>
        public new TValue this[TKey key]
        {
            get
            {
                TValue value;
                return TryGetValue(key, out value) ? value : default(TValue);
            }
            set
            {
                base[key] = value;
            }
        }

        #endregion
    }
}
