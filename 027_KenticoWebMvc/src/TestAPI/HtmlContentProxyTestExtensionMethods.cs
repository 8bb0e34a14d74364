using CMS;

namespace Kentico.Web.Mvc.TestAPI
{
    /// <summary>
    /// Helper extension methods for <see cref="IHtmlContentProxy"/> testing.
    /// </summary>
    internal static class HtmlContentProxyTestExtensionMethods
    {
        /// <summary>
        /// Allow getting the content written to the <see cref="IHtmlContentProxy"/>.
        /// </summary>
        /// <param name="htmlContentProxy">The <see cref="IHtmlContentProxy"/> instance to get content from.</param>
        public static string GetStringContent(this IHtmlContentProxy htmlContentProxy)
        {
            // Content is read through ToHtmlString, so a test sees exactly the markup the proxy
            // would render, without any further encoding.
            return htmlContentProxy.ToHtmlString();
        }
    }
}
