/*
 * Hooks virtual module registration onto the application's pre-initialization event, only when
 * running as a website.
 */
using System;

using CMS.Base;

namespace CMS.Modules
{
    /// <summary>
    /// Module startup events.
    /// </summary>
    internal class ModulesHandlers
    {
        /// <summary>
        /// Initializes the application events.
        /// </summary>
        public static void Init()
        {
            // Outside a website context no handler is attached, so Init never leads to virtual
            // module registration there.
            if (SystemContext.IsWebSite)
            {
                ApplicationEvents.PreInitialized.Execute += RegisterVirtualModules;
            }
        }


        private static void RegisterVirtualModules(object sender, EventArgs eventArgs)
        {
            VirtualModuleManager.RegisterVirtualModules();
        }
    }
}
