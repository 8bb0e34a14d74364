/*
 * Contract for shrinking image data by a scale coefficient.
 */
using System.IO;
using System.Threading.Tasks;

namespace CMS.ComputerVision.Azure
{
    internal interface IImageResizer
    {
        Task<Stream> Resize(Stream imageData, float coefficient);
    }
}
