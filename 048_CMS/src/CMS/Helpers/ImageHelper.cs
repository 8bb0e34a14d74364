using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace CMS.Helpers
{
    /// <summary>
    /// Reads and resizes an image (System.Drawing).
    /// </summary>
    public class ImageHelper
    {
        private readonly byte[] mSourceData;
        private int mImageWidth = -1;


        /// <summary>
        /// Width of the image in pixels.
        /// </summary>
        public int ImageWidth
        {
            get
            {
                if (mImageWidth < 0)
                {
                    using (var image = LoadImage())
                    {
                        mImageWidth = image.Width;
                    }
                }

                return mImageWidth;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Image data</param>
        public ImageHelper(byte[] data)
        {
            mSourceData = data;
        }


        /// <summary>
        /// Returns the image resized to the width and height as JPEG data of the quality; a height (or width) of -1 keeps the aspect ratio.
        /// </summary>
        /// <param name="width">New width, -1 for one from the height</param>
        /// <param name="height">New height, -1 for one from the width</param>
        /// <param name="quality">JPEG quality (1 to 100)</param>
        public byte[] GetResizedImageData(int width, int height, int quality)
        {
            using (var image = LoadImage())
            {
                width = (width > 0) ? width : (int)((long)image.Width * height / image.Height);
                height = (height > 0) ? height : (int)((long)image.Height * width / image.Width);

                using (var resized = new Bitmap(width, height))
                using (var graphics = Graphics.FromImage(resized))
                using (var output = new MemoryStream())
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(image, 0, 0, width, height);

                    var encoder = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
                    var parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    resized.Save(output, encoder, parameters);

                    return output.ToArray();
                }
            }
        }


        private Image LoadImage()
        {
            return Image.FromStream(new MemoryStream(mSourceData));
        }
    }
}
