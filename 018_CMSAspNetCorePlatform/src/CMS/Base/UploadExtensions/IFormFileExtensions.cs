using Microsoft.AspNetCore.Http;

namespace CMS.Base.UploadExtensions
{
    /// <summary>
    /// Extension methods for <see cref="IFormFile"/>.
    /// </summary>
    public static class IFormFileExtensions
    {
        /// <summary>
        /// Creates an instance of <see cref="UploadedFile"/> from instance of <see cref="IFormFile"/>.
        /// </summary>
        public static IUploadedFile ToUploadedFile(this IFormFile formFile)
            => new UploadedFile(formFile);
    }
}
