using System;

namespace CMS.Helpers
{
    /// <summary>
    /// String extension methods.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Returns the string in lower case (invariant culture), null for null.
        /// </summary>
        /// <param name="str">String</param>
        public static string ToLowerCSafe(this string str)
        {
            return str?.ToLowerInvariant();
        }


        /// <summary>
        /// Returns true if the string starts with the value, comparing with the invariant culture. A null string returns false.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Value</param>
        public static bool StartsWithCSafe(this string str, string value)
        {
            return StartsWithCSafe(str, value, false);
        }


        /// <summary>
        /// Returns true if the string starts with the value, compared in the invariant culture.
        /// </summary>
        /// <param name="str">String (can be null)</param>
        /// <param name="value">Value</param>
        /// <param name="ignoreCase">If true, the case is ignored</param>
        public static bool StartsWithCSafe(this string str, string value, bool ignoreCase)
        {
            return (str != null) && str.StartsWith(value, ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture);
        }


        /// <summary>
        /// Returns the index of the first occurrence of the character, or -1 if it is missing.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Character</param>
        public static int IndexOfCSafe(this string str, char value)
        {
            return str.IndexOf(value);
        }


        /// <summary>
        /// Returns the index of the last occurrence of the value, comparing ordinally, or -1 if it is missing.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Value</param>
        public static int LastIndexOfCSafe(this string str, string value)
        {
            return str.LastIndexOf(value, StringComparison.Ordinal);
        }


        /// <summary>
        /// True if the strings are equal (ordinal comparison).
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Other string</param>
        /// <param name="ignoreCase">If true, the case is ignored</param>
        public static bool EqualsCSafe(this string str, string value, bool ignoreCase)
        {
            return string.Equals(str, value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }


        /// <summary>
        /// Returns the index of the first occurrence of the value (ordinal comparison), -1 if there is none.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Value to find</param>
        public static int IndexOfCSafe(this string str, string value)
        {
            return str.IndexOf(value, StringComparison.Ordinal);
        }


        /// <summary>
        /// Returns the index of the first occurrence of the value (ordinal comparison), -1 if there is none.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Value to find</param>
        /// <param name="ignoreCase">If true, the case is ignored</param>
        public static int IndexOfCSafe(this string str, string value, bool ignoreCase)
        {
            return str.IndexOf(value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }


        /// <summary>
        /// Returns the boolean value of the string, or the default value if it is not a boolean.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="defaultValue">Default value</param>
        public static bool ToBoolean(this string str, bool defaultValue)
        {
            return ValidationHelper.GetBoolean(str, defaultValue);
        }
    }
}
