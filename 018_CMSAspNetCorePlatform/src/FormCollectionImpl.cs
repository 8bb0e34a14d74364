/*
 * Adapts an ASP.NET Core form collection to the CMS form interface. Key, count, lookup and
 * enumeration calls pass straight through to the wrapped collection. Uploaded files are wrapped in
 * a CMS collection on first access and cached. A missing key read through the indexer yields empty
 * StringValues rather than throwing.
 */
using System.Collections.Generic;

using CMS.Base.Internal;
using CMS.Helpers;

using Microsoft.Extensions.Primitives;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class FormCollectionImpl : IFormCollection
    {
        private readonly Http.IFormCollection mFormCollection;
        private IUploadedFilesCollection mFilesCollection;


        public FormCollectionImpl(Http.IFormCollection formCollection)
        {
            mFormCollection = formCollection;
        }


        public StringValues this[string key] => mFormCollection[key];


        public int Count => mFormCollection.Count;


        public ICollection<string> Keys => mFormCollection.Keys;


        /// <summary>
        /// Built on first access and reused on later calls for the same form.
        /// </summary>
        public IUploadedFilesCollection Files => mFilesCollection ??= new UploadedFilesCollection(mFormCollection.Files);


        public bool ContainsKey(string key)
        {
            return mFormCollection.ContainsKey(key);
        }


        public IEnumerator<KeyValuePair<string, StringValues>> GetEnumerator()
        {
            return mFormCollection.GetEnumerator();
        }

        public bool TryGetValue(string key, out StringValues value)
        {
            return mFormCollection.TryGetValue(key, out value);
        }


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mFormCollection.GetEnumerator();
        }
    }
}
