namespace CMS.DataEngine
{
    /// <summary>
    /// Information about the data types.
    /// </summary>
    public static class DataTypeManager
    {
        /// <summary>
        /// Returns true if values of the data type are texts.
        /// </summary>
        /// <param name="typeEnum">Kind of the type name</param>
        /// <param name="type">Type name, e.g. a <see cref="FieldDataType"/></param>
        public static bool IsString(TypeEnum typeEnum, string type)
        {
            return (type == FieldDataType.Text) || (type == FieldDataType.LongText);
        }


        /// <summary>
        /// Converts the value to the system type of the data type: integer and longinteger to numbers, text and longtext to texts, boolean to
        /// booleans; null or an empty text gives null. Throws a FormatException for a value that is not of the data type.
        /// </summary>
        /// <param name="typeEnum">Kind of the type name</param>
        /// <param name="type">Type name, e.g. a <see cref="FieldDataType"/></param>
        /// <param name="value">Value</param>
        /// <param name="culture">Culture of the texts, null for the invariant culture</param>
        /// <param name="useGenericConversion">If true, an unknown data type keeps the value as it is (it always does here)</param>
        public static object ConvertToSystemType(TypeEnum typeEnum, string type, object value, System.Globalization.CultureInfo culture = null, bool useGenericConversion = false)
        {
            culture = culture ?? System.Globalization.CultureInfo.InvariantCulture;
            if ((value == null) || (value is string && ((string)value == "") && !IsString(typeEnum, type)))
            {
                return null;
            }

            switch (type)
            {
                case FieldDataType.Integer:
                    return System.Convert.ToInt32(value, culture);

                case FieldDataType.LongInteger:
                    return System.Convert.ToInt64(value, culture);

                case FieldDataType.Text:
                case FieldDataType.LongText:
                    return System.Convert.ToString(value, culture);

                case "boolean":
                    return System.Convert.ToBoolean(value, culture);

                default:
                    return value;
            }
        }
    }
}
