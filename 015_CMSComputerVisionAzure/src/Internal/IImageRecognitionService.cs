/*
 * Contract for describing an image stream, exposing the request timeout in milliseconds and the
 * description language used.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CMS.ComputerVision.Azure.Internal
{
    public interface IImageRecognitionService
    {
        int TimeoutInterval { get; }
        string Language { get; }
        Task<string> GetImageDescriptionAsync(Stream stream, CancellationToken cancellationToken = default);
    }
}
