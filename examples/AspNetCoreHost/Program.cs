using System;

using CMS.AspNetCore.Platform.Routing.Internal;
using CMS.Base;
using CMS.Core;
using CMS.DataEngine;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace AspNetCoreHost
{
    /// <summary>
    /// Example host: Kestrel serves every request through the CMS action result middleware.
    /// Start with --urls http://127.0.0.1:5080 (any address Kestrel accepts).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });

            // What the platform services and the executors take from the host.
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddMvcCore();
            builder.Services.Configure<StaticFileOptions>(options => options.FileProvider = builder.Environment.WebRootFileProvider);
            builder.Services.AddDistributedMemoryCache();
            builder.Services.AddSession();
            builder.Services.AddScoped<PathActionResultService>();

            var app = builder.Build();

            // The CMS services whose constructors take host services are created through the host's provider.
            Service.ServiceProvider = app.Services;
            SystemContext.IsWebSite = true;

            app.UseSession();
            app.UseActionResultMiddleware(typeof(PathActionResultService));

            CMSApplication.PreInit();
            CMSApplication.Init();

            app.Run();
        }
    }
}
