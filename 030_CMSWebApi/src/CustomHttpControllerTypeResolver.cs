using System;
using System.Collections.Generic;
using System.Web.Http.Dispatcher;

namespace CMS.WebApi
{
    /// <summary>
    /// Represents a custom HTTP controller resolver. Overrides the default implementation that resolves controllers based on controller name.
    /// </summary>
    internal sealed class CustomHttpControllerTypeResolver : DefaultHttpControllerTypeResolver
    {
        /// <summary>
        /// Gets the controller types registered in the API controller manager.
        /// </summary>
        /// <param name="assembliesResolver">The assemblies resolver.</param>
        public override ICollection<Type> GetControllerTypes(IAssembliesResolver assembliesResolver)
        {
            return ApiControllerManager.Current.GetControllerTypes();
        }
    }
}
