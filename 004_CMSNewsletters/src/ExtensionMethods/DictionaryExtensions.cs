using System;
using System.Collections.Generic;

namespace CMS.Newsletters.ExtensionMethods
{
    /// <summary>
    /// Extension methods of IDictionary interface.
    /// </summary>
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Performs the specified action on each element of the <see cref="IDictionary{TKey,TValue}.Values"/>.
        /// </summary>
        /// <param name="action">Action to be performed on the each item of the dictionary. Cannot be null.</param>
        public static void ForEach<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Action<TValue> action)
        {
            // Values are visited in the dictionary's own enumeration order, so action must not add
            // or remove keys while running. An empty dictionary never calls action.
            foreach (var value in dictionary.Values)
            {
                action(value);
            }
        }
    }
}
