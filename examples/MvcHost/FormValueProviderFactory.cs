using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using System.Web.Mvc;

using Microsoft.Web.Infrastructure.DynamicValidationHelper;

namespace MvcHost
{
    /// <summary>
    /// Values of the posted form. Once MVC has made the request validation lazy, Mono's Request.Unvalidated.Form is the
    /// form that validates on access, so a value that allows HTML (the rich text component's) would still be refused;
    /// the unvalidated values are taken from where the lazy validation keeps them.
    /// </summary>
    public class FormValueProviderFactory : ValueProviderFactory
    {
        public override IValueProvider GetValueProvider(ControllerContext controllerContext)
        {
            Func<NameValueCollection> formGetter, queryStringGetter;
            ValidationUtility.GetUnvalidatedCollections(HttpContext.Current, out formGetter, out queryStringGetter);

            // As MVC's form value provider, with the keys of jQuery's posts normalized
            return new NameValueCollectionValueProvider(controllerContext.HttpContext.Request.Form, formGetter(), CultureInfo.CurrentCulture, true);
        }
    }
}
