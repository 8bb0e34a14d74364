using System.Web;

using CMS.Base;
using CMS.DataEngine;

namespace WebFormsHost
{
    /// <summary>
    /// The web application: starts the CMS application.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_Start()
        {
            SystemContext.IsWebSite = true;
            CMSApplication.PreInit();
            CMSApplication.Init();
        }
    }
}
