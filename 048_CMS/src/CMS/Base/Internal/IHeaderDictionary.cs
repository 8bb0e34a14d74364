using System.Collections.Generic;

using Microsoft.Extensions.Primitives;

namespace CMS.Base.Internal
{
    /// <summary>
    /// HTTP headers.
    /// </summary>
    public interface IHeaderDictionary : IDictionary<string, StringValues>
    {
    }
}
