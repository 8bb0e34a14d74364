/*
 * Contract for getting a text description of an image stream, optionally in one language.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CMS.ComputerVision.Azure
{
    internal interface IImageAnalyzer
    {
        Task<string> GetDescriptionForImageAsync(Stream image, string language = null, CancellationToken cancellationToken = default);
    }
}
