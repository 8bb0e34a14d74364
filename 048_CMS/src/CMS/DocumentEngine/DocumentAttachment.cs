namespace CMS.DocumentEngine
{
    /// <summary>
    /// Attachment of a page, selected by the attachment selector form component.
    /// </summary>
    public class DocumentAttachment
    {
    }
}
