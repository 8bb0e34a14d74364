using System.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// The <c>Kentico()</c> entry points of the HTML helper, URL helper and view data.
    /// </summary>
    public static class ExtensionPointExtensions
    {
        /// <summary>
        /// Returns the extension point of the HTML helper.
        /// </summary>
        public static ExtensionPoint<HtmlHelper<TModel>> Kentico<TModel>(this HtmlHelper<TModel> htmlHelper) => new ExtensionPoint<HtmlHelper<TModel>>(htmlHelper);


        /// <summary>
        /// Returns the extension point of the URL helper.
        /// </summary>
        public static ExtensionPoint<UrlHelper> Kentico(this UrlHelper urlHelper) => new ExtensionPoint<UrlHelper>(urlHelper);


        /// <summary>
        /// Returns the extension point of the view data.
        /// </summary>
        public static ExtensionPoint<ViewDataDictionary> Kentico(this ViewDataDictionary viewData) => new ExtensionPoint<ViewDataDictionary>(viewData);
    }
}
