/*
 * Registers the module through the assembly attribute and, during pre-initialization, swaps in the
 * ASP.NET Core implementations of four platform services, but only when SystemContext.IsWebSite is
 * true.
 */
using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;
using CMS.Core.Internal;
using CMS.DataEngine;
using CMS;
using CMS.AspNetCore.Platform;

[assembly: RegisterModule(typeof(PlatformModule))]

namespace CMS.AspNetCore.Platform;

internal class PlatformModule : Module
{
    public PlatformModule() : base("CMS.AspNetCore.Platform")
    {
    }


    /// <summary>
    /// Called when the module is loaded into the <see cref="ModuleManager"/>.
    /// </summary>
    protected override void OnPreInit()
    {
        // The base pre-initialization runs before these registrations.
        base.OnPreInit();

        // When the process is not a website, none of the four services is registered here.
        if (SystemContext.IsWebSite)
        {
            Service.Use<IApplicationRestartService, ApplicationRestartService>();
            Service.Use<IHttpContextRetriever, HttpContextRetrieverImpl>();
            Service.Use<IWebPathMapper, WebPathMapperImpl>();
            Service.Use<ISiteStaticFileService, SiteStaticFileService>();
        }
    }
}
