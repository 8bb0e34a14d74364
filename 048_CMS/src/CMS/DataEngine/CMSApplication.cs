using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CMS.Base;
using CMS.Core;

namespace CMS.DataEngine
{
    /// <summary>
    /// Starts the CMS application. The host application calls <see cref="PreInit"/> and <see cref="Init"/> at its start.
    /// </summary>
    public static class CMSApplication
    {
        #region "Variables"

        private static readonly object lockObject = new object();
        private static readonly HashSet<Assembly> mPreInitializedAssemblies = new HashSet<Assembly>();
        private static readonly HashSet<Assembly> mInitializedAssemblies = new HashSet<Assembly>();
        private static readonly List<ModuleEntry> mPreInitializedModules = new List<ModuleEntry>();
        private static readonly List<ModuleEntry> mInitializedModules = new List<ModuleEntry>();
        private static bool mPreInitializedRaised;

        #endregion


        #region "Methods"

        /// <summary>
        /// Pre-initializes the application: runs the assembly attributes implementing <see cref="IPreInitAttribute"/> of the loaded assemblies,
        /// creates the registered modules, orders them with <see cref="ModuleEntryComparer"/> and pre-initializes them,
        /// then runs <see cref="CMSLoaderAttribute.PreInit"/> of the loader attributes.
        /// Assemblies loaded since the last call are added.
        /// </summary>
        public static void PreInit()
        {
            lock (lockObject)
            {
                var assemblies = GetCMSAssemblies().Where(mPreInitializedAssemblies.Add).ToList();

                // Implementations go first, so the decorators wrap them.
                var attributes = assemblies.SelectMany(assembly => assembly.GetCustomAttributes(true)).OfType<IPreInitAttribute>();
                foreach (var attribute in attributes.OrderBy(attribute => (attribute is ImplementationAttribute) ? 0 : 1).ToList())
                {
                    attribute.PreInit();
                }

                var modules = ModuleManager.LoadModules();
                foreach (var module in modules)
                {
                    module.PreInit();
                }
                mPreInitializedModules.AddRange(modules);

                foreach (var loader in GetLoaderAttributes(assemblies))
                {
                    loader.PreInit();
                }
            }
        }


        /// <summary>
        /// Initializes the application: pre-initializes it if needed, initializes the modules in their order and runs
        /// <see cref="CMSLoaderAttribute.Init"/> of the loader attributes. Each module and loader is initialized once.
        /// </summary>
        public static void Init()
        {
            lock (lockObject)
            {
                PreInit();

                foreach (var module in ModuleManager.Modules.Where(mPreInitializedModules.Contains).Except(mInitializedModules).ToList())
                {
                    module.Init();
                    mInitializedModules.Add(module);
                }

                if (!mPreInitializedRaised)
                {
                    mPreInitializedRaised = true;
                    ApplicationEvents.PreInitialized.StartEvent(EventArgs.Empty);
                }

                var assemblies = mPreInitializedAssemblies.Where(mInitializedAssemblies.Add).ToList();
                foreach (var loader in GetLoaderAttributes(assemblies))
                {
                    loader.Init();
                }
            }
        }


        /// <summary>
        /// Returns the loaded assemblies that are or reference the CMS assembly.
        /// </summary>
        private static IEnumerable<Assembly> GetCMSAssemblies()
        {
            var cmsAssembly = typeof(CMSApplication).Assembly;
            string cmsName = cmsAssembly.GetName().Name;

            return AppDomain.CurrentDomain.GetAssemblies()
                            .Where(assembly => !assembly.IsDynamic)
                            .Where(assembly => (assembly == cmsAssembly) || assembly.GetReferencedAssemblies().Any(name => name.Name == cmsName));
        }


        /// <summary>
        /// Returns the loader attributes of the classes in the assemblies.
        /// </summary>
        /// <param name="assemblies">Assemblies</param>
        private static List<CMSLoaderAttribute> GetLoaderAttributes(IEnumerable<Assembly> assemblies)
        {
            return assemblies.SelectMany(assembly => assembly.GetTypes())
                             .SelectMany(type => type.GetCustomAttributes(typeof(CMSLoaderAttribute), false).Cast<CMSLoaderAttribute>())
                             .ToList();
        }

        #endregion
    }
}
