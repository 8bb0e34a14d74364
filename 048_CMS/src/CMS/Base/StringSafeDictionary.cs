using System;

namespace CMS.Base
{
    /// <summary>
    /// Safe dictionary with case-insensitive string keys.
    /// </summary>
    /// <typeparam name="TValue">Value type</typeparam>
    public class StringSafeDictionary<TValue> : SafeDictionary<string, TValue>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public StringSafeDictionary()
            : base(StringComparer.InvariantCultureIgnoreCase)
        {
        }
    }
}
