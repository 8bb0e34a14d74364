namespace CMS.MediaLibrary
{
    /// <summary>
    /// File of a media library, selected by the media files selector form component.
    /// </summary>
    public class MediaFileInfo
    {
    }
}
