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
        /// Returns the double value, a text read in the invariant culture, or the default value if the value is not a number.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static double GetDoubleSystem(object value, double defaultValue)
        {
            double result;
            var text = value as string;
            if (text != null)
            {
                return Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
            }

            return (value is IConvertible) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : defaultValue;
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


        /// <summary>
        /// Returns true if the value is a code name: letters, digits, '_', '-' and '.' only.
        /// </summary>
        /// <param name="value">Value</param>
        public static bool IsCodeName(string value)
        {
            return !String.IsNullOrEmpty(value) && RegexHelper.GetRegex(@"^[A-Za-z0-9_\-\.]+$").IsMatch(value);
        }


        /// <summary>
        /// Returns true if the name is reserved by Windows for a device (CON, PRN, AUX, NUL, COM1-9, LPT1-9), so no folder can have it.
        /// </summary>
        /// <param name="value">Folder name</param>
        public static bool IsSpecialFolderName(string value)
        {
            return !String.IsNullOrEmpty(value) && RegexHelper.GetRegex(@"^(CON|PRN|AUX|NUL|COM[1-9]|LPT[1-9])$").IsMatch(value.ToUpperInvariant());
        }


        /// <summary>
        /// Returns the decimal value, a text read in the invariant culture, or the default value if the value is not a number.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static decimal GetDecimalSystem(object value, decimal defaultValue)
        {
            decimal result;
            var text = value as string;
            if (text != null)
            {
                return Decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
            }

            return (value is IConvertible) ? Convert.ToDecimal(value, CultureInfo.InvariantCulture) : defaultValue;
        }


        /// <summary>
        /// Returns the date and time value, a text read in the invariant culture, or the default value if the value is no date.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public static DateTime GetDateTime(object value, DateTime defaultValue)
        {
            DateTime result;
            var text = value as string;
            if (text != null)
            {
                return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : defaultValue;
            }

            return (value is DateTime) ? (DateTime)value : defaultValue;
        }
    }
}
