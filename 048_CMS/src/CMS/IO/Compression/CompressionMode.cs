using System;

namespace CMS.IO.Compression
{
    /// <summary>
    /// Specifies whether to compress or decompress the underlying stream. Equivalent of System.IO.Compression.CompressionMode.
    /// </summary>
    [Obsolete("Use System.IO.Compression.CompressionMode in conjunction with other System.IO.Compression classes instead.", false)]
    public enum CompressionMode
    {
        /// <summary>
        /// Expand the compressed contents of the underlying stream.
        /// </summary>
        Decompress = 0,

        /// <summary>
        /// Compress the contents of the underlying stream.
        /// </summary>
        Compress = 1
    }
}
