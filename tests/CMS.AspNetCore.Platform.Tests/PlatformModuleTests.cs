using System;
using System.IO;

using CMS.AspNetCore.Platform.Routing.Internal;
using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;
using CMS.Core.Internal;
using CMS.DataEngine;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using NUnit.Framework;

namespace CMS.AspNetCore.Platform.Tests
{
    /// <summary>
    /// The CMS application start loads the platform module, whose services are built from the host's services.
    /// </summary>
    [TestFixture]
    public class PlatformModuleTests
    {
        private string contentRoot;
        private WebApplication app;


        [OneTimeSetUp]
        public void StartApplication()
        {
            contentRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(contentRoot, "wwwroot"));
            File.WriteAllText(Path.Combine(contentRoot, "wwwroot", "a.txt"), "a");

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = contentRoot });
            builder.Services.AddHttpContextAccessor();
            builder.Services.Configure<StaticFileOptions>(options => options.FileProvider = builder.Environment.WebRootFileProvider);
            app = builder.Build();

            Service.ServiceProvider = app.Services;
            SystemContext.IsWebSite = true;
            // The platform assembly is loaded before the start, as in the host, so the start finds its module.
            Assert.IsNotNull(typeof(ActionResultMiddleware).Assembly);
            CMSApplication.PreInit();
            CMSApplication.Init();
        }


        [OneTimeTearDown]
        public void StopApplication()
        {
            Service.ServiceProvider = null;
            Directory.Delete(contentRoot, true);
        }


        [Test]
        public void ContextRetriever_WrapsTheCurrentRequestOnce()
        {
            var accessor = app.Services.GetRequiredService<IHttpContextAccessor>();
            var retriever = Service.Resolve<IHttpContextRetriever>();

            accessor.HttpContext = null;
            Assert.IsNull(retriever.GetContext());

            accessor.HttpContext = new DefaultHttpContext();
            var context = retriever.GetContext();

            Assert.IsNotNull(context);
            Assert.AreSame(context, retriever.GetContext());
        }


        [Test]
        public void PathServices_UseTheHostEnvironment()
        {
            var environment = app.Services.GetRequiredService<IWebHostEnvironment>();

            Assert.AreEqual(environment.WebRootPath, Service.Resolve<IWebPathMapper>().GetStaticFilesRootPath());
            Assert.IsTrue(Service.Resolve<ISiteStaticFileService>().FileExists("a.txt"));
            Assert.IsFalse(Service.Resolve<ISiteStaticFileService>().FileExists("b.txt"));
        }


        [Test]
        public void RestartService_StopsTheHost()
        {
            Assert.IsTrue(Service.Resolve<IApplicationRestartService>().TriggerRestart());
            Assert.IsTrue(app.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping.IsCancellationRequested);
        }
    }
}
