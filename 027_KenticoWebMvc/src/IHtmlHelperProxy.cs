using System.Collections.Generic;
using System.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Encapsulate the <see cref="HtmlHelper"/> object.
    /// </summary>
    internal interface IHtmlHelperProxy
    {
        /// <summary>
        /// Gets the <see cref="HtmlHelper"/> about which this <see cref="IHtmlHelperProxy"/> encapsulates.
        /// </summary>
        HtmlHelper Target { get; }

        /// <summary>
        /// Gets the <see cref="IViewContextProxy"/> for the currently executing view provided.
        /// </summary>
        /// <returns><see cref="IViewContextProxy"/></returns>
        /// <seealso cref="IViewContextProxy"/>
        IViewContextProxy ViewContext { get; }

        /// <summary>
        /// Gets the <see cref="ViewDataDictionary"/>. This is a convenience accessor which
        /// returns <see cref="Target"/>.ViewContext.ViewData.
        /// </summary>
        IViewDataDictionaryProxy ViewData { get; }

        /// <summary>
        /// Writes an opening &quot;form&quot; tag to the response. In addition to the standard attributes,
        /// you can pass HTML attributes and route information for the action.
        /// </summary>
        /// <param name="actionName">The name of the action method.</param>
        /// <param name="controllerName">The name of the controller.</param>
        /// <param name="routeValues">
        /// An object that contains the parameters for a route. The parameters are retrieved through
        /// reflection by examining the properties of the object. The object is typically created by
        /// using object initializer syntax. This object's values are combined with the route values
        /// that are associated with the view that's being rendered, where the new values take precedence.
        /// </param>
        /// <param name="usePostMethod">
        /// A value specifying whether the form should be submitted via the HTTP POST method or not (<see langword="false"/>).
        /// If the value is <see langword="false"/> or absent, then the method specified in the HTML tag defaults to POST.
        /// If the value is <see langword="true"/>, then the tag is output without any specific method.
        /// The latter makes the form be submitted by using the GET method.
        /// </param>
        /// <param name="htmlAttributes">
        /// An object that contains the HTML attributes for the element. The attributes are retrieved
        /// through reflection by examining the properties of the object.
        /// </param>
        /// <returns><see cref="IMvcFormProxy"/>.</returns>
        IMvcFormProxy BeginForm(string actionName, string controllerName, object routeValues,
                                bool usePostMethod, IDictionary<string, object> htmlAttributes);

        /// <summary>
        /// Writes an opening &quot;form&quot; tag to the response.
        /// </summary>
        /// <param name="routeName">the name of the route definition</param>
        /// <param name="routeValues">
        /// An object that contains the parameters for a route. The parameters are retrieved through
        /// reflection by examining the properties of the object. The object is typically created by
        /// using object initializer syntax. This object's values are combined with the route values
        /// that are associated with the view that's being rendered, where the new values take precedence.
        /// You may want to include a &quot;controller&quot; and &quot;action&quot; in this object.
        /// </param>
        /// <param name="usePostMethod">
        /// A value specifying whether the form should be submitted via the HTTP POST method or not (<see langword="false"/>).
        /// If the value is <see langword="false"/> or absent, then the method specified in the HTML tag defaults to POST.
        /// If the value is <see langword="true"/>, then the tag is output without any specific method.
        /// The latter makes the form be submitted by using the GET method.
        /// </param>
        /// <param name="htmlAttributes">
        /// An object that contains the HTML attributes for the element. The attributes are retrieved
        /// through reflection by examining the properties of the object.
        /// </param>
        /// <returns><see cref="IMvcFormProxy"/></returns>
        IMvcFormProxy BeginRouteForm(string routeName, object routeValues, bool usePostMethod,
                                     IDictionary<string, object> htmlAttributes);

        /// <summary>
        /// Encode the string using the HtmlEncoder defined.
        /// </summary>
        /// <param name="value">The value to encode</param>
        /// <returns>The HtmlEncoded string.</returns>
        /// <remarks>
        /// The input should be html form text that you want encoded.  Null inputs return null.
        /// </remarks>
        string Encode(string value);

        /// <summary>
        /// Converts the specified fully qualified HTML name to a valid HTML id attribute value.
        /// </summary>
        /// <param name="fullName">The fully qualified HTML name.</param>
        /// <returns>The ID, which is generated by replacing any "[" or "." character in
        /// <paramref name="fullName"/> with "_" and stripping any "]" character at the end.</returns>
        string GenerateIdFromName(string fullName);

        /// <summary>
        /// Returns an HTML label element and the property name of the property that is represented by the model.
        /// </summary>
        /// <param name="expression">String containing a dot-separated path to the property</param>
        /// <param name="labelText">Text to display in the &lt;label&gt; element</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the element</param>
        /// <returns>An HTML label element</returns>
        IHtmlContentProxy Label(string expression, string labelText, object htmlAttributes);

        /// <summary>
        /// Generates an HTML hidden input element containing an anti-forgery token.
        /// </summary>
        /// <returns>The anti-forgery token for the current user. An HTML hidden input element that contains the token.</returns>
        IHtmlContentProxy SystemAntiForgeryToken();

        /// <summary>
        /// Gets a HTML-formatted validation message for a specified field.
        /// </summary>
        /// <param name="modelName">
        /// The name of the model to validate. To specify the top-level model, use the empty string ("")
        /// or the name of the model type.
        /// </param>
        /// <param name="htmlAttributes">
        /// An object that contains the HTML attributes to set for the element. Because "class" is a
        /// reserved keyword in C#, use the property "@class" to set a class attribute.
        /// </param>
        /// <param name="tag">
        /// The HTML element that encloses the error message. If null or whitespace, the enclosing tag
        /// will be a &lt;span&gt; element.
        /// </param>
        /// <returns>
        /// An HTML element that contains a validation message if the value for the specified field exists
        /// in the <see cref="ModelStateDictionary" /> object; otherwise, an HTML element that is empty.
        /// </returns>
        IHtmlContentProxy ValidationMessage(string modelName, object htmlAttributes, string tag);

        /// <summary>
        /// Renders a child action.
        /// </summary>
        void RenderAction(string action, string controller, object routeValues);

        /// <summary>
        /// Renders a partial view.
        /// </summary>
        /// <param name="partialViewName">The name of the partial view.</param>
        /// <param name="model">The model for the partial view.</param>
        IHtmlContentProxy Partial(string partialViewName, object model);

        /// <summary>
        /// Renders a partial view.
        /// </summary>
        /// <param name="partialViewName">The name of the partial view.</param>
        /// <param name="model">The model for the partial view.</param>
        /// <param name="viewData">The <see cref="ViewDataDictionary"/> for the partial view.</param>
        IHtmlContentProxy Partial(string partialViewName, object model, IViewDataDictionaryProxy viewData);

        /// <summary>
        /// Renders a partial view with new HtmlFieldPrefix.
        /// </summary>
        /// <param name="partialViewName">The name of the partial view.</param>
        /// <param name="model">The model for the partial view.</param>
        /// <param name="htmlfieldPrefix">The new HtmlFieldPrefix.</param>
        IHtmlContentProxy PartialWithNewHtmlPrefix(string partialViewName, object model, string htmlfieldPrefix);
    }
}
