using CMS.Base;
using CMS.Base.Internal;
using CMS.Base.UploadExtensions;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform;

/// <summary>
/// Representation of a collection of files posted via multipart/form-data request in Core.
/// </summary>
internal class UploadedFilesCollection : IUploadedFilesCollection
{
    private readonly IFormFileCollection files;


    /// <summary>
    /// Gets a transformed element of the <see cref="IUploadedFilesCollection"/> at a specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the element to get.</param>
    public IUploadedFile this[int index] => files[index].ToUploadedFile();


    /// <summary>
    /// Gets the number of elements in the <see cref="IUploadedFilesCollection"/>.
    /// </summary>
    public int Count => files.Count;


    /// <summary>
    /// Constructor taking the original collection.
    /// </summary>
    /// <param name="files">The native Core form file collection.</param>
    public UploadedFilesCollection(IFormFileCollection files)
    {
        this.files = files;
    }
}
