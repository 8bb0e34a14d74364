using System.Collections.Generic;

using CMS.DataEngine;

namespace CMS.ContinuousIntegration
{
    /// <summary>
    /// Extends base <see cref="TranslationHelper"/> with additional fields.
    /// </summary>
    /// <seealso cref="DataExportFieldsAttribute" />
    internal class ContinuousIntegrationTranslationHelper : TranslationHelper
    {
        #region "Properties"

        /// <summary>
        /// Returns if additional fields shold be used.
        /// </summary>
        internal override bool UseAdditionalFields
        {
            get
            {
                // Always true, so the base helper also records the fields named by
                // GetAdditionalFieldNames for every type it translates.
                return true;
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Gets the additional fields.
        /// </summary>
        /// <param name="typeInfo">Type info.</param>
        internal override ICollection<string> GetAdditionalFieldNames(ObjectTypeInfo typeInfo)
        {
            // These are the fields the type's continuous integration settings use to build object
            // file names, so they are kept with the translation data.
            return typeInfo.ContinuousIntegrationSettings.ObjectFileNameFields;
        }

        #endregion
    }
}
