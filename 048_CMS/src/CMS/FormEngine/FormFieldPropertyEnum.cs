namespace CMS.FormEngine
{
    /// <summary>
    /// Properties of a form field.
    /// </summary>
    public enum FormFieldPropertyEnum
    {
        /// <summary>
        /// Caption of the field.
        /// </summary>
        FieldCaption
    }
}
