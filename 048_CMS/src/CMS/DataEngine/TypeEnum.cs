namespace CMS.DataEngine
{
    /// <summary>
    /// Kind of the type names given to <see cref="DataTypeManager"/>.
    /// </summary>
    public enum TypeEnum
    {
        /// <summary>
        /// Data type of a field, see <see cref="FieldDataType"/>.
        /// </summary>
        Field
    }
}
