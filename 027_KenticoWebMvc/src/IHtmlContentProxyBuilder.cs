using System.Web;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// An <see cref="IHtmlContentProxy"/> which can add to the <c>builder</c> content while maintaining proper encoding.
    /// </summary>
    internal interface IHtmlContentProxyBuilder : IHtmlContentProxy, IHtmlString
    {
        /// <summary>
        /// Append as unencoded text.
        /// </summary>
        /// <param name="unencoded">The value.</param>
        IHtmlContentProxyBuilder Append(string unencoded);

        /// <summary>
        /// Appends encoded Html.
        /// </summary>
        /// <remarks>The value will not be encoded.</remarks>
        IHtmlContentProxyBuilder AppendHtml(IHtmlContentProxy content);

        /// <summary>
        /// Appends encoded Html.
        /// </summary>
        /// <remarks>The value will not be encoded.</remarks>
        IHtmlContentProxyBuilder AppendHtml(string encoded);
    }
}
