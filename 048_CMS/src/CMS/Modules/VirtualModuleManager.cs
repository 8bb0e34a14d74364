using System.Data;
using System.Linq;

using CMS.Core;
using CMS.DataEngine;

namespace CMS.Modules
{
    /// <summary>
    /// Registers the virtual modules: the modules (resources) stored in the database that have no module class of their own.
    /// </summary>
    public static class VirtualModuleManager
    {
        /// <summary>
        /// Registers a module for each resource of the CMS_Resource table that has no loaded module of its name.
        /// An application without a database has no stored resources.
        /// </summary>
        public static void RegisterVirtualModules()
        {
            if (!ConnectionHelper.IsConnectionStringInitialized)
            {
                return;
            }

            var resources = ConnectionHelper.ExecuteQuery("SELECT ResourceName FROM CMS_Resource ORDER BY ResourceName", null);

            foreach (DataRow row in resources.Tables[0].Rows)
            {
                string name = (string)row[0];
                if (!ModuleManager.Modules.Any(module => module.ModuleMetadata.Name == name))
                {
                    ModuleManager.RegisterModule(new Module(name));
                }
            }
        }
    }
}
