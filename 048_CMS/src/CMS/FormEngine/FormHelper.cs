using System;

using CMS.DataEngine;

namespace CMS.FormEngine
{
    /// <summary>
    /// Form methods.
    /// </summary>
    public static class FormHelper
    {
        /// <summary>
        /// Returns a new form of the class from its form definition, null (or an exception) if the class doesn't exist.
        /// </summary>
        /// <param name="className">Class name, e.g. OM.Contact</param>
        /// <param name="clone">The form is always created anew, so the caller can change it</param>
        /// <param name="throwIfNotFound">If true, a missing class throws</param>
        public static FormInfo GetFormInfo(string className, bool clone, bool throwIfNotFound = true)
        {
            var dataClass = DataClassInfoProvider.ProviderObject.GetInfoByCodeName(className);
            if (dataClass == null)
            {
                if (throwIfNotFound)
                {
                    throw new InvalidOperationException("[FormHelper.GetFormInfo]: Class '" + className + "' not found.");
                }

                return null;
            }

            return new FormInfo(dataClass.ClassFormDefinition);
        }
    }
}
