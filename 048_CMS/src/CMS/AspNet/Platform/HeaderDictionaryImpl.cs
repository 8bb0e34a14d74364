using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using CMS.Base.Internal;

using Microsoft.Extensions.Primitives;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Headers of a System.Web request, copied when the proxy reads them; names ignore case.
    /// </summary>
    internal class HeaderDictionaryImpl : Dictionary<string, StringValues>, IHeaderDictionary
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="headers">Headers of the request</param>
        public HeaderDictionaryImpl(NameValueCollection headers)
            : base(StringComparer.OrdinalIgnoreCase)
        {
            foreach (string name in headers)
            {
                this[name] = new StringValues(headers.GetValues(name));
            }
        }
    }
}
