using CMS.Base;
using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.DataCom
{
    /// <summary>
    /// Configuration repository.
    /// </summary>
    public sealed class DataComConfiguration : IDataComConfiguration
    {
        #region "Constants"

        private const string CONTACT_MAPPING_KEY = "CMSDataComContactMapping";
        private const string COMPANY_MAPPING_KEY = "CMSDataComCompanyMapping";
        private const string COMPANY_API_ENABLED_KEY = "CMSDataComCompanyApiEnabled";

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns mapping for a contact entity.
        /// </summary>
        public EntityMapping GetContactMapping()
        {
            string value = GetStringSetting(CONTACT_MAPPING_KEY);
            if (string.IsNullOrEmpty(value))
            {
                return new EntityMapping();
            }

            // Unserialize
            var serializer = new EntityMappingSerializer();
            return serializer.UnserializeEntityMapping(value);
        }


        /// <summary>
        /// Returns mapping for a company entity.
        /// </summary>
        public EntityMapping GetCompanyMapping()
        {
            string value = GetStringSetting(COMPANY_MAPPING_KEY);
            if (string.IsNullOrEmpty(value))
            {
                return new EntityMapping();
            }

            // Unserialize
            var serializer = new EntityMappingSerializer();
            return serializer.UnserializeEntityMapping(value);
        }


        /// <summary>
        /// Determines whether company API is enabled.
        /// </summary>
        /// <returns>true if API is enabled; otherwise, false</returns>
        public bool IsCompanyApiEnabled()
        {
            string result = SettingsHelper.AppSettings[COMPANY_API_ENABLED_KEY];
            if (string.IsNullOrEmpty(result))
            {
                return false;
            }

            result = result.ToLowerInvariant();
            return result == "true" || result == "on" || result == "yes";
        }


        /// <summary>
        /// Executes a query to get value for the specified key.
        /// </summary>
        /// <param name="name">A key</param>
        /// <returns>A string setting</returns>
        private string GetStringSetting(string name)
        {
            return SettingsKeyInfoProvider.GetValue(name);
        }

        #endregion
    }
}
