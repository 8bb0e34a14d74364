/*
 * Exposes a mutable ASP.NET Core header dictionary through the CMS header interface. Every read,
 * write, add, remove and enumeration is forwarded to the wrapped instance, so changes show up on
 * the underlying request or response at once. The wrapper keeps no state of its own, so several
 * wrappers over the same headers stay consistent.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using CMS.Base.Internal;

using Microsoft.Extensions.Primitives;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class HeaderDictionaryImpl : IHeaderDictionary
    {
        private readonly Http.IHeaderDictionary mHeaderDictionary;


        public HeaderDictionaryImpl(Http.IHeaderDictionary headerDictionary)
        {
            mHeaderDictionary = headerDictionary;
        }


        public StringValues this[string key]
        {
            // For an absent header, the ASP.NET Core indexer returns empty StringValues instead of
            // throwing.
            get => mHeaderDictionary[key];
            // Setting a header replaces all of its existing values rather than appending to them.
            set => mHeaderDictionary[key] = value;
        }


        public ICollection<string> Keys => mHeaderDictionary.Keys;


        public ICollection<StringValues> Values => mHeaderDictionary.Values;


        public int Count => mHeaderDictionary.Count;


        public bool IsReadOnly => mHeaderDictionary.IsReadOnly;


        public void Add(string key, StringValues value)
        {
            // Unlike the indexer, Add throws when the header already exists, so use the indexer to
            // overwrite a value.
            mHeaderDictionary.Add(key, value);
        }


        public void Add(KeyValuePair<string, StringValues> item)
        {
            mHeaderDictionary.Add(item);
        }


        public void Clear()
        {
            mHeaderDictionary.Clear();
        }


        public bool Contains(KeyValuePair<string, StringValues> item)
        {
            return mHeaderDictionary.Contains(item);
        }


        public bool ContainsKey(string key)
        {
            return mHeaderDictionary.ContainsKey(key);
        }


        public void CopyTo(KeyValuePair<string, StringValues>[] array, int arrayIndex)
        {
            // The target array must have room for Count entries starting at arrayIndex.
            mHeaderDictionary.CopyTo(array, arrayIndex);
        }


        public IEnumerator<KeyValuePair<string, StringValues>> GetEnumerator()
        {
            return mHeaderDictionary.GetEnumerator();
        }


        public bool Remove(string key)
        {
            return mHeaderDictionary.Remove(key);
        }


        public bool Remove(KeyValuePair<string, StringValues> item)
        {
            return mHeaderDictionary.Remove(item);
        }


        public bool TryGetValue(string key, [MaybeNullWhen(false)] out StringValues value)
        {
            return mHeaderDictionary.TryGetValue(key, out value);
        }


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mHeaderDictionary.GetEnumerator();
        }
    }
}
