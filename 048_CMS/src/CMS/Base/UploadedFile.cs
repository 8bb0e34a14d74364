using Microsoft.AspNetCore.Http;

namespace CMS.Base
{
    /// <summary>
    /// File posted with an ASP.NET Core request.
    /// </summary>
    public class UploadedFile : IUploadedFile
    {
        private readonly IFormFile mFormFile;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="formFile">Posted form file</param>
        public UploadedFile(IFormFile formFile)
        {
            mFormFile = formFile;
        }


        /// <summary>
        /// File name given by the client.
        /// </summary>
        public string FileName => mFormFile.FileName;


        /// <summary>
        /// Content type given by the client.
        /// </summary>
        public string ContentType => mFormFile.ContentType;


        /// <summary>
        /// Size of the file in bytes.
        /// </summary>
        public long ContentLength => mFormFile.Length;


        /// <summary>
        /// Opens a new stream to read the file content.
        /// </summary>
        public System.IO.Stream InputStream => mFormFile.OpenReadStream();
    }
}
