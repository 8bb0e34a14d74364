using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Provides context details for an exception filter.
    /// </summary>
    /// <remarks>
    /// This proxy interface can also be used when the original ASP.NET Core implementation would require using the <c>Microsoft.AspNetCore.Mvc.Filters</c> namespace.
    /// </remarks>
    internal interface IExceptionContextProxy
    {
        /// <summary>
        /// Gets the <see cref="Exception" />.
        /// </summary>
        Exception Exception { get; }

        /// <summary>
        /// Gets or sets the value indicating whether the <see cref="Exception" /> was processed.
        /// </summary>
        bool ExceptionHandled { get; set; }

        /// <summary>
        /// Gets the original view model.
        /// </summary>
        object OriginalViewModel { get; }

        /// <summary>
        /// Gets the <see cref="IDictionary{TKey, TValue}"/> with custom parameters.
        /// </summary>
        IDictionary<string, object> RouteDataValues { get; }
        

        /// <summary>
        /// Create a new <see cref="IViewDataDictionaryProxy"/> to pass to the view.
        /// </summary>
        IViewDataDictionaryProxy CreateViewDataDictionary(object model);

        /// <summary>
        /// Sets the response status code.
        /// </summary>
        void SetResponseStatusCode(int statusCode);
    }
}
