using Microsoft.AspNetCore.Builder;

namespace CMS.AspNetCore.Platform.Routing.Internal;

/// <summary>
/// Adds the <see cref="ActionResultMiddleware"/> to the request pipeline.
/// </summary>
public static class ActionResultMiddlewareExtensions
{
    /// <summary>
    /// Adds the <see cref="ActionResultMiddleware"/> with the executors of all the CMS action results.
    /// The host registers <paramref name="actionResultServiceType"/> in its services.
    /// </summary>
    /// <param name="app">The application builder.</param>
    /// <param name="actionResultServiceType">The type of <see cref="Base.Routing.IActionResultService"/> that provides the results.</param>
    public static IApplicationBuilder UseActionResultMiddleware(this IApplicationBuilder app, Type actionResultServiceType)
    {
        IActionResultExecutor[] executors =
        {
            new ContentResultExecutor(), new RedirectResultExecutor(), new NotFoundResultExecutor(), new ForbiddenResultExecutor(), new UnauthorizedResultExecutor(),
            new NotModifiedResultExecutor(), new FileContentResultExecutor(), new PhysicalFileResultExecutor(), new DirectActionResultExecutor(),
        };

        return app.UseMiddleware<ActionResultMiddleware>(actionResultServiceType, executors);
    }
}
