namespace CMS.DataEngine
{
    /// <summary>
    /// Data types of the fields of a class.
    /// </summary>
    public static class FieldDataType
    {
        /// <summary>
        /// Integer number.
        /// </summary>
        public const string Integer = "integer";


        /// <summary>
        /// Long integer number.
        /// </summary>
        public const string LongInteger = "longinteger";


        /// <summary>
        /// Text.
        /// </summary>
        public const string Text = "text";


        /// <summary>
        /// Long text.
        /// </summary>
        public const string LongText = "longtext";
    }
}
