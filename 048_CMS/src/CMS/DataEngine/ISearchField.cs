namespace CMS.DataEngine
{
    /// <summary>
    /// Field of a search document.
    /// </summary>
    public interface ISearchField
    {
        /// <summary>
        /// Field name.
        /// </summary>
        string FieldName { get; set; }


        /// <summary>
        /// Value of the field.
        /// </summary>
        object Value { get; set; }
    }
}
