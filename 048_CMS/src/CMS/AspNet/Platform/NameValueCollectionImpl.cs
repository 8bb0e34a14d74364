using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;

using CMS.Base.Internal;

using Microsoft.Extensions.Primitives;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Query string or form of a System.Web request. A repeated name gives one entry holding all its values;
    /// a missing name reads as empty values.
    /// </summary>
    internal class NameValueCollectionImpl : IQueryCollection, IFormCollection
    {
        private readonly NameValueCollection mValues;
        private readonly HttpFileCollectionBase mFiles;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="values">Wrapped values</param>
        /// <param name="files">Files posted with a form, null for a query string</param>
        public NameValueCollectionImpl(NameValueCollection values, HttpFileCollectionBase files)
        {
            mValues = values;
            mFiles = files;
        }


        public StringValues this[string key] => new StringValues(mValues.GetValues(key));


        public int Count => Keys.Count;


        public ICollection<string> Keys => mValues.AllKeys.Where(key => key != null).ToList();


        public IUploadedFilesCollection Files => new UploadedFilesCollectionImpl(mFiles);


        public bool ContainsKey(string key) => mValues.GetValues(key) != null;


        public bool TryGetValue(string key, out StringValues value)
        {
            value = this[key];
            return ContainsKey(key);
        }


        public IEnumerator<KeyValuePair<string, StringValues>> GetEnumerator() => Keys.Select(key => new KeyValuePair<string, StringValues>(key, this[key])).GetEnumerator();


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
