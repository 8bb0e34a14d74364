namespace CMS.Base.Routing
{
    /// <summary>
    /// Result that sends a file from the storage.
    /// </summary>
    public class CMSPhysicalFileResult : CMSFileResult
    {
        /// <summary>
        /// Full path of the file.
        /// </summary>
        public string FileName
        {
            get;
            set;
        }
    }
}
