using CMS;

namespace CMS.Helpers
{
    /// <summary>
    /// Media file type
    /// </summary>
    public enum MediaTypeEnum
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Image
        /// </summary>
        Image = 1,

        /// <summary>
        /// Wav, MPEG, MP3, Asf, Asx, Wm, Wmv, Wmv, Ram, Ra, Rpm, Rm, Swf, Mov, Qt, Ra
        /// </summary>
        AudioVideo = 2,

        /// <summary>
        /// Swf
        /// </summary>
        Flash = 3,
    }
}
