using System.IO;
using System.Web;

using CMS.Base;
using CMS.Base.Internal;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Files posted with a System.Web request; none when the request carries no files.
    /// </summary>
    internal class UploadedFilesCollectionImpl : IUploadedFilesCollection
    {
        private readonly HttpFileCollectionBase mFiles;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="files">Posted files (can be null)</param>
        public UploadedFilesCollectionImpl(HttpFileCollectionBase files)
        {
            mFiles = files;
        }


        public IUploadedFile this[int index] => new PostedFile(mFiles[index]);


        public int Count => mFiles?.Count ?? 0;


        private sealed class PostedFile : IUploadedFile
        {
            private readonly HttpPostedFileBase mFile;


            public PostedFile(HttpPostedFileBase file)
            {
                mFile = file;
            }


            public string FileName => mFile.FileName;


            public string ContentType => mFile.ContentType;


            public long ContentLength => mFile.ContentLength;


            public Stream InputStream => mFile.InputStream;
        }
    }
}
