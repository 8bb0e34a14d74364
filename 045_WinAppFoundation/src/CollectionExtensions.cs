/*
 * Extension methods dispose each IDisposable element of a non-generic sequence, or each
 * IDisposable value of a dictionary, skipping items that are not disposable.
 */
using System;
using System.Collections;

namespace WinAppFoundation
{
    public static class CollectionExtensions
    {
        public static void DisposeAll(this IEnumerable set)
        {
            foreach (object item in set)
            {
                if (item is IDisposable)
                    ((IDisposable)item).Dispose();
            }
        }

        public static void DisposeAll(this IDictionary set)
        {
            foreach (DictionaryEntry item in set)
            {
                // Only entry values are checked and disposed; keys are left untouched.
                if (item.Value is IDisposable)
                    ((IDisposable)item.Value).Dispose();
            }
        }
    }
}
