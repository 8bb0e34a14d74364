/*
 * Scales an image down by reading the whole stream into a byte array and asking the image helper
 * for a narrower copy, returned as a new MemoryStream.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace CMS.ComputerVision.Azure
{
    internal class ImageResizer : IImageResizer
    {
        private const int DEFAULT_QUALITY = 85;


        public async Task<Stream> Resize(Stream imageData, float coefficient)
        {
            if ((coefficient >= 1) || (coefficient <= 0))
                throw new ArgumentOutOfRangeException("coefficient", "Supplied argument must fit into interval (0, 1).");

            byte[] imageBytes = null;
            // A MemoryStream yields its full contents regardless of its position, while any other
            // stream is copied from its current position.
            if (imageData is MemoryStream rawMemoryStream)
            {
                imageBytes = rawMemoryStream.ToArray();
            }
            else
            {
                using var tempMemoryStream = new MemoryStream();
                await imageData.CopyToAsync(tempMemoryStream).ConfigureAwait(false);
                imageBytes = tempMemoryStream.ToArray();
            }

            var imgHelper = new Helpers.ImageHelper(imageBytes);
            // The width is truncated, so 0.5 times 1001 pixels gives 500.
            int scaledWidth = (int)(coefficient * imgHelper.ImageWidth);

            return new MemoryStream(imgHelper.GetResizedImageData(scaledWidth, -1, DEFAULT_QUALITY));
        }
    }
}
