using System;
using System.Collections.Generic;
using System.Linq;

using CMS.SettingsProvider;

namespace CMS.Core
{
    /// <summary>
    /// Keeps the registered modules.
    /// </summary>
    public static class ModuleManager
    {
        #region "Variables"

        private static readonly List<Type> mModuleTypes = new List<Type>();
        private static List<ModuleEntry> mModules = new List<ModuleEntry>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Loaded modules in the order of their initialization.
        /// </summary>
        public static IEnumerable<ModuleEntry> Modules
        {
            get
            {
                return mModules;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the module type.
        /// </summary>
        /// <param name="moduleType">Module type</param>
        public static void RegisterModule(Type moduleType)
        {
            lock (mModuleTypes)
            {
                if (!mModuleTypes.Contains(moduleType))
                {
                    mModuleTypes.Add(moduleType);
                }
            }
        }


        /// <summary>
        /// Adds the created module (e.g. a virtual module without a class of its own) to the loaded modules.
        /// </summary>
        /// <param name="module">Module</param>
        public static void RegisterModule(ModuleEntry module)
        {
            lock (mModuleTypes)
            {
                mModules = mModules.Concat(new[] { module }).ToList();
            }
        }


        /// <summary>
        /// Creates the registered modules that are not loaded yet and orders all loaded modules with <see cref="ModuleEntryComparer"/>.
        /// Returns the newly loaded modules.
        /// </summary>
        internal static IList<ModuleEntry> LoadModules()
        {
            lock (mModuleTypes)
            {
                var created = mModuleTypes.Where(type => !mModules.Any(module => module.GetType() == type))
                                          .Select(CreateModule)
                                          .ToList();

                var modules = mModules.Concat(created).ToList();
                modules.Sort(new ModuleEntryComparer());
                mModules = modules;

                return modules.Where(created.Contains).ToList();
            }
        }


        /// <summary>
        /// Creates the module. A module that takes its <see cref="ModuleInfo"/> in the constructor gets one named after the module's namespace.
        /// </summary>
        /// <param name="type">Module type</param>
        private static ModuleEntry CreateModule(Type type)
        {
            if (type.GetConstructor(new[] { typeof(ModuleInfo) }) != null)
            {
                return (ModuleEntry)Activator.CreateInstance(type, new ModuleInfo(type.Namespace));
            }

            return (ModuleEntry)new ObjectFactory(type).CreateNewObject();
        }

        #endregion
    }
}
