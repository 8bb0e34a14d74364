using System;

using CMS;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Adds an ability to perform model binding and validation of the provided model.
    /// </summary>
    internal interface IModelBinderProxy
    {
        /// <summary>
        /// Updates the specified <paramref name="model"/> instance with the data from the form.
        /// </summary>
        /// <param name="model">The model instance.</param>
        /// <param name="prefix">The model prefix - used as the request form name prefix.</param>
        /// <param name="propertyNameFilter">By default any compatible request form name should be prefixed with "prefix" value. If specified, <paramref name="propertyNameFilter"/> uses second criterion instead of prefix.</param>
        System.Threading.Tasks.Task BindFormCollection(object model, string prefix, System.Predicate<string> propertyNameFilter = null);
        
        /// <summary>
        /// Validates the specified <paramref name="model"/> instance using data annotations and any
        /// <see cref="System.Web.Mvc.ModelValidator"/> implementations registered in System.Web.Mvc.ModelValidatorProviders.Providers.
        /// </summary>
        /// <param name="model">The model instance.</param>
        /// <param name="prefix">The model prefix - used to determine whether the validation should be enabled for a particular property.</param>
        void Validate(object model, string prefix);

        /// <summary>
        /// Adds a model state error with the specified error message.
        /// </summary>
        /// <param name="key">The name of the property or model, for which a model state error has occurred.</param>
        /// <param name="errorMessage">The error message.</param>
        void AddModelStateError(string key, string errorMessage);

        /// <summary>
        /// Removes all the model state values which start with the <paramref name="prefix"/> value followed by a dot.
        /// </summary>
        void RemoveFromModelState(string prefix);

        /// <summary>
        /// Determines whether the model state contains an error for the model or model property (value) with the specified key.
        /// </summary>
        /// <param name="prefix">The key which identifies a model or a model property (value).</param>
        bool IsModelValid(string prefix);
    }
}
