namespace CMS.Base.Routing
{
    /// <summary>
    /// Result that sends a file from memory.
    /// </summary>
    public class CMSFileContentResult : CMSFileResult
    {
        /// <summary>
        /// Content of the file.
        /// </summary>
        public byte[] FileContents
        {
            get;
            set;
        }
    }
}
