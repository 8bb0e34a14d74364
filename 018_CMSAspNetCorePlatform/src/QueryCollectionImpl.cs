/*
 * Read-only adapter that passes the ASP.NET Core query collection through the CMS query interface.
 * Lookups, counts, keys and enumeration all forward to the parsed query string, with no caching or
 * copying.
 */
using System.Collections.Generic;

using CMS.Base.Internal;

using Microsoft.Extensions.Primitives;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class QueryCollectionImpl : IQueryCollection
    {
        private readonly Http.IQueryCollection mQueryCollection;


        public QueryCollectionImpl(Http.IQueryCollection queryCollection)
        {
            mQueryCollection = queryCollection;
        }


        /// <summary>
        /// A repeated parameter such as ?a=1&amp;a=2 comes back as one StringValues holding both
        /// values; a missing one gives empty StringValues.
        /// </summary>
        public StringValues this[string key] => mQueryCollection[key];


        public int Count => mQueryCollection.Count;


        public ICollection<string> Keys => mQueryCollection.Keys;


        public bool ContainsKey(string key)
        {
            return mQueryCollection.ContainsKey(key);
        }


        public IEnumerator<KeyValuePair<string, StringValues>> GetEnumerator()
        {
            return mQueryCollection.GetEnumerator();
        }


        public bool TryGetValue(string key, out StringValues value)
        {
            return mQueryCollection.TryGetValue(key, out value);
        }


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mQueryCollection.GetEnumerator();
        }
    }
}
