namespace CMS.FormEngine
{
    /// <summary>
    /// Kind of the control that edits a form field.
    /// </summary>
    public enum FormFieldControlTypeEnum
    {
        /// <summary>
        /// Control of the system, named by the field's "controlname" setting.
        /// </summary>
        SystemControl
    }
}
