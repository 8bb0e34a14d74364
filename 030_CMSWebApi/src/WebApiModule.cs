using System.Web.Http;
using System.Web.Http.Dispatcher;

using CMS;
using CMS.Core;
using CMS.WebApi;

[assembly: RegisterModule(typeof(WebApiModule))]

namespace CMS.WebApi
{
    /// <summary>
    /// Web API module. Lets Web API serve the controllers registered in the <see cref="ApiControllerManager"/>.
    /// </summary>
    internal class WebApiModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WebApiModule()
            : base("CMS.WebApi")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            GlobalConfiguration.Configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new CustomHttpControllerTypeResolver());
        }
    }
}
