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
    }
}
