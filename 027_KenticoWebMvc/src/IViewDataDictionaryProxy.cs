using System.Collections.Generic;
using System.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Proxy interface of <see cref="ViewDataDictionary"/> for memory optimization
    /// </summary>
    internal interface IViewDataDictionaryProxy : IDictionary<string, object>
    {
        /// <summary>
        /// Gets the target in memory representation of the view data dictionary.
        /// </summary>
        ViewDataDictionary Target
        {
            // Exposes the wrapped dictionary for framework calls that need the concrete
            // ViewDataDictionary.
            get;
        }

        /// <summary>
        /// Gets the model state dictionary.
        /// </summary>
        ModelStateDictionary ModelState
        {
            get;
        }

        /// <summary>
        /// Gets or sets the template field prefix.
        /// </summary>
        string TemplateHtmlFieldPrefix
        {
            // Prefix prepended to partial field names so nested editors produce unique form names,
            // for example "Item" plus "Name" gives "Item.Name".
            get;
            set;
        }

        /// <summary>
        /// Returns the full html field name for the partial field name.
        /// </summary>
        /// <param name="partialFieldName">The partial field name.</param>
        string TemplateGetFullHtmlFieldName(string partialFieldName);

        /// <summary>
        /// Returns a new instance of <see cref="IViewDataDictionaryProxy"/>
        /// </summary>
        IViewDataDictionaryProxy CreateNew();
    }
}
