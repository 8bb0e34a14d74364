// Stand-in for the Azure Computer Vision service. Listens on 127.0.0.1 at the endpoint the site settings name and answers
// POST .../vision/v3.2/analyze?visualFeatures=Description: checks the key (header Ocp-Apim-Subscription-Key), reads the
// posted image and describes it from its pixels: the captions name the dominant colour (confidence: the share of the pixels
// of that colour) and the lightness (confidence: how far the mean brightness is from the middle), the tags list the colours
// that cover a tenth of the image or more. Data that is no image, or a language other than English, gets an error.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace ComputerVisionService
{
    /// <summary>
    /// Computer vision stand-in: description of the posted image.
    /// </summary>
    public class ComputerVisionServer : StandIns.ListenerServer
    {
        private static readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>
        {
            { "black", Color.FromArgb(0, 0, 0) }, { "white", Color.FromArgb(255, 255, 255) }, { "gray", Color.FromArgb(128, 128, 128) },
            { "red", Color.FromArgb(220, 30, 30) }, { "green", Color.FromArgb(30, 160, 30) }, { "blue", Color.FromArgb(30, 60, 220) },
            { "yellow", Color.FromArgb(240, 220, 40) }, { "orange", Color.FromArgb(240, 140, 20) }, { "brown", Color.FromArgb(120, 70, 30) }
        };

        private readonly string mKey;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">URL to listen on, e.g. http://127.0.0.1:8094/</param>
        /// <param name="key">Key the service accepts</param>
        public ComputerVisionServer(string url, string key)
            : base(url)
        {
            mKey = key;
        }


        protected override string Failure(Exception ex)
        {
            return Error("InternalServerError", ex.Message);
        }


        protected override void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.Headers["Ocp-Apim-Subscription-Key"] != mKey)
            {
                Write(context.Response, 401, Error("401", "Access denied due to invalid subscription key."));
                return;
            }
            if ((request.HttpMethod != "POST") || !request.Url.AbsolutePath.EndsWith("/vision/v3.2/analyze", StringComparison.Ordinal))
            {
                Write(context.Response, 404, Error("404", "Resource not found."));
                return;
            }

            string language = request.QueryString["language"];
            if (!String.IsNullOrEmpty(language) && (language != "en"))
            {
                Write(context.Response, 400, Error("NotSupportedLanguage", "The language '" + language + "' is not supported."));
                return;
            }

            var data = new MemoryStream();
            request.InputStream.CopyTo(data);

            Dictionary<string, object> description;
            try
            {
                // Mono makes a bitmap of any data and fails as it is first read
                using (var image = new Bitmap(new MemoryStream(data.ToArray())))
                {
                    description = Describe(image);
                }
            }
            catch (ArgumentException)
            {
                Write(context.Response, 400, Error("InvalidImageFormat", "Input data is not a valid image."));
                return;
            }

            Write(context.Response, 200, new JavaScriptSerializer().Serialize(description));
        }


        private static Dictionary<string, object> Describe(Bitmap image)
        {
            var counts = mColors.Keys.ToDictionary(name => name, name => 0);
            double brightness = 0;
            int stepX = Math.Max(1, image.Width / 100), stepY = Math.Max(1, image.Height / 100), samples = 0;

            for (int y = 0; y < image.Height; y += stepY)
            {
                for (int x = 0; x < image.Width; x += stepX)
                {
                    var pixel = image.GetPixel(x, y);
                    counts[Nearest(pixel)]++;
                    brightness += pixel.GetBrightness();
                    samples++;
                }
            }

            brightness /= samples;
            var dominant = counts.OrderByDescending(c => c.Value).First();

            return new Dictionary<string, object>
            {
                { "description", new Dictionary<string, object>
                    {
                        { "tags", counts.Where(c => c.Value * 10 >= samples).OrderByDescending(c => c.Value).Select(c => c.Key).ToList() },
                        { "captions", new List<object>
                            {
                                new Dictionary<string, object> { { "text", "a " + dominant.Key + " image" }, { "confidence", Math.Round((double)dominant.Value / samples, 3) } },
                                new Dictionary<string, object> { { "text", (brightness >= 0.5 ? "a light" : "a dark") + " picture" }, { "confidence", Math.Round(Math.Abs(brightness - 0.5) * 2, 3) } }
                            }
                        }
                    }
                },
                { "requestId", Guid.NewGuid().ToString() },
                { "metadata", new Dictionary<string, object> { { "width", image.Width }, { "height", image.Height }, { "format", new ImageFormatConverter().ConvertToString(image.RawFormat) } } },
                { "modelVersion", "latest" }
            };
        }


        private static string Nearest(Color pixel)
        {
            return mColors.OrderBy(c => Math.Pow(c.Value.R - pixel.R, 2) + Math.Pow(c.Value.G - pixel.G, 2) + Math.Pow(c.Value.B - pixel.B, 2)).First().Key;
        }


        private static string Error(string code, string message)
        {
            return new JavaScriptSerializer().Serialize(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "code", code }, { "message", message } } } });
        }
    }
}
