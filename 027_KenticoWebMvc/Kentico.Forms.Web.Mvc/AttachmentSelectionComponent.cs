namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Selector of attachments of type <typeparamref name="TAttachment"/>; the value is the selection.
    /// </summary>
    /// <typeparam name="TAttachment">Type of the selected attachments.</typeparam>
    public class AttachmentSelectionComponent<TAttachment> : FormComponent
    {
        /// <summary>
        /// Gets or sets the selection.
        /// </summary>
        public string Value
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets whether the selection is read-only.
        /// </summary>
        public bool Disabled
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the virtual path of the view: the page attachment or the media files selector.
        /// </summary>
        public string SelectorViewPath
        {
            get;
            set;
        } = "~/Views/Shared/Kentico/Selectors/FormComponents/AttachmentSelector.cshtml";


        public override string ViewPath => SelectorViewPath;


        public override object GetValue() => Value;
    }
}
