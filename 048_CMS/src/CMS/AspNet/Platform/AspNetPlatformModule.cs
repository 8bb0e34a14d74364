using CMS;
using CMS.AspNet.Platform;
using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;

[assembly: RegisterModule(typeof(AspNetPlatformModule))]

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Platform of the System.Web (MVC 5) sites: hands the request of System.Web to the CMS.
    /// </summary>
    internal class AspNetPlatformModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AspNetPlatformModule()
            : base("CMS.AspNet.Platform")
        {
        }


        /// <summary>
        /// Called when the module is loaded into the <see cref="ModuleManager"/>.
        /// </summary>
        protected override void OnPreInit()
        {
            base.OnPreInit();

            // A retriever the host has handed in already stays.
            if (SystemContext.IsWebSite)
            {
                Service<IHttpContextRetriever>.Use<HttpContextRetriever>(true, false);
            }
        }
    }
}
