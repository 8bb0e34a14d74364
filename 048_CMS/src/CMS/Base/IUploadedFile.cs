namespace CMS.Base
{
    /// <summary>
    /// File posted with the request.
    /// </summary>
    public interface IUploadedFile
    {
        /// <summary>
        /// File name given by the client.
        /// </summary>
        string FileName
        {
            get;
        }


        /// <summary>
        /// Content type given by the client.
        /// </summary>
        string ContentType
        {
            get;
        }


        /// <summary>
        /// Size of the file in bytes.
        /// </summary>
        long ContentLength
        {
            get;
        }


        /// <summary>
        /// Stream to read the file content.
        /// </summary>
        System.IO.Stream InputStream
        {
            get;
        }
    }
}
