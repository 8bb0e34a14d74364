using System.Collections.Generic;

using Microsoft.Extensions.Primitives;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Posted form values and files of the request.
    /// </summary>
    public interface IFormCollection : IEnumerable<KeyValuePair<string, StringValues>>
    {
        /// <summary>
        /// Values of the key; empty when the key is missing.
        /// </summary>
        /// <param name="key">Key</param>
        StringValues this[string key]
        {
            get;
        }


        /// <summary>
        /// Number of keys.
        /// </summary>
        int Count
        {
            get;
        }


        /// <summary>
        /// Keys.
        /// </summary>
        ICollection<string> Keys
        {
            get;
        }


        /// <summary>
        /// Posted files.
        /// </summary>
        IUploadedFilesCollection Files
        {
            get;
        }


        /// <summary>
        /// True if the key is present.
        /// </summary>
        /// <param name="key">Key</param>
        bool ContainsKey(string key);


        /// <summary>
        /// Returns the values of the key, if present.
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Values</param>
        bool TryGetValue(string key, out StringValues value);
    }
}
