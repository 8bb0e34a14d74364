/*
 * Checks whether a path exists in the file provider configured for the static file middleware,
 * resolving the options value on every call.
 */
using CMS.Base;
using CMS.Base.Internal;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Options;

namespace CMS.AspNetCore.Platform
{
    internal class SiteStaticFileService : ISiteStaticFileService
    {
        private readonly IOptions<StaticFileOptions> staticFileOptions;

        public SiteStaticFileService(IOptions<StaticFileOptions> staticFileOptions)
        {
            this.staticFileOptions = staticFileOptions;
        }

        public bool FileExists(string relativePath)
        {
            // A path that does not exist yields a file info whose Exists is false rather than
            // null.
            var fileInfo = staticFileOptions.Value.FileProvider.GetFileInfo(relativePath);

            return fileInfo.Exists;
        }
    }
}
