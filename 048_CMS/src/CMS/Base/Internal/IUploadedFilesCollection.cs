namespace CMS.Base.Internal
{
    /// <summary>
    /// Files posted with the request.
    /// </summary>
    public interface IUploadedFilesCollection
    {
        /// <summary>
        /// Returns the file at the index.
        /// </summary>
        /// <param name="index">Zero-based index</param>
        IUploadedFile this[int index]
        {
            get;
        }


        /// <summary>
        /// Number of files.
        /// </summary>
        int Count
        {
            get;
        }
    }
}
