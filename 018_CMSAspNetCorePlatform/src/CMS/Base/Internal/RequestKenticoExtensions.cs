using CMS.AspNetCore.Platform;

using Microsoft.AspNetCore.Http;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Extension methods for IRequest.
    /// </summary>
    public static class RequestKenticoExtensions
    {
        /// <summary>
        /// Wraps <paramref name="request"/> to <see cref="IRequest"/>.
        /// </summary>
        /// <param name="request"><see cref="HttpRequest"/> instance.</param>
        /// <returns>Returns wrapped <paramref name="request"/>.</returns>
        public static IRequest Kentico(this HttpRequest request)
        {
            // Each call builds a new wrapper, so its lazily created headers, query and form
            // wrappers are not shared between calls.
            return new RequestImpl(request);
        }
    }
}
