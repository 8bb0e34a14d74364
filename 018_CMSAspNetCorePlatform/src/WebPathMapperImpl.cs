using CMS.Base.Internal;

using Microsoft.AspNetCore.Hosting;

namespace CMS.AspNetCore.Platform;

/// <summary>
/// Implements <see cref="WebPathMapperBase"/> for ASP.NET Core.
/// </summary>
internal sealed class WebPathMapperImpl : WebPathMapperBase
{
    private readonly IWebHostEnvironment mWebHostEnvironment;


    /// <inheritdoc/>
    public override string GetStaticFilesRootPath() => mWebHostEnvironment.WebRootPath;


    /// <summary>
    /// Instantiates a new instance of <see cref="WebPathMapperImpl"/>
    /// </summary>
    /// <param name="webHostEnvironment">Provides information about the web hosting environment an application is running in.</param>
    /// <exception cref="ArgumentNullException"><paramref name="webHostEnvironment"/> is null.</exception>
    public WebPathMapperImpl(IWebHostEnvironment webHostEnvironment) =>
        mWebHostEnvironment = webHostEnvironment ?? throw new ArgumentNullException(nameof(webHostEnvironment));


    /// <inheritdoc/>
    protected override string GetRootPath() => mWebHostEnvironment.ContentRootPath;
}
