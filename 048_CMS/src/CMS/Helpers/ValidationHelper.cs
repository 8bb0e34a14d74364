using System;
using System.Globalization;

using CMS.Core;

namespace CMS.Helpers
{
    /// <summary>
    /// Converts values to the given types.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Returns the boolean value, or the default value if the value is not a boolean.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static bool GetBoolean(object value, bool defaultValue)
        {
            return CoreServices.Conversion.GetValue(value, defaultValue);
        }


        /// <summary>
        /// Returns the integer value, or the default value if the value is not an integer.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static int GetInteger(object value, int defaultValue)
        {
            return CoreServices.Conversion.GetValue(value, defaultValue);
        }

        /// <summary>
        /// Returns the string value, or the default value if the value is null or empty.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static string GetString(object value, string defaultValue)
        {
            return CoreServices.Conversion.GetValue(value, defaultValue);
        }


        /// <summary>
        /// Returns the GUID value, or the default value if the value is not a GUID.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static Guid GetGuid(object value, Guid defaultValue)
        {
            Guid result;
            return (value is Guid) ? (Guid)value : (Guid.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out result) ? result : defaultValue);
        }
    }
}
