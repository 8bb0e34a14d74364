using System.Collections.Generic;
using System.Data;
using System.Linq;

using CMS.DataEngine;

namespace CMS.Core
{
    /// <summary>
    /// Base class of the modules loaded when the CMS application starts.
    /// </summary>
    public abstract class ModuleEntry
    {
        #region "Variables"

        private ICollection<string> mReferencedAssembliesNames;

        #endregion


        #region "Properties"

        /// <summary>
        /// Module metadata.
        /// </summary>
        public ModuleMetadata ModuleMetadata
        {
            get;
            private set;
        }


        /// <summary>
        /// Full names of the assemblies referenced by the assembly of the module.
        /// </summary>
        public ICollection<string> ReferencedAssembliesNames
        {
            get
            {
                return mReferencedAssembliesNames ?? (mReferencedAssembliesNames = new HashSet<string>(GetType().Assembly.GetReferencedAssemblies().Select(name => name.FullName)));
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="metadata">Module metadata</param>
        protected ModuleEntry(ModuleMetadata metadata)
        {
            ModuleMetadata = metadata;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Pre-initializes the module.
        /// </summary>
        public virtual void PreInit()
        {
            OnPreInit();
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        public virtual void Init()
        {
            OnInit();
        }


        /// <summary>
        /// Called when the module is pre-initialized.
        /// </summary>
        protected virtual void OnPreInit()
        {
        }


        /// <summary>
        /// Called when the module is initialized.
        /// </summary>
        protected virtual void OnInit()
        {
        }


        /// <summary>
        /// Called to retrieve an object of the module. Returns null if the module has no such object.
        /// </summary>
        /// <param name="objectRow">Data row with the object</param>
        /// <param name="objectType">Type of the object</param>
        public virtual BaseInfo GetObject(DataRow objectRow, string objectType)
        {
            return null;
        }


        /// <summary>
        /// Clears the module hashtables.
        /// </summary>
        /// <param name="logTasks">Log clear hashtable tasks</param>
        public virtual void ClearHashtables(bool logTasks)
        {
        }


        /// <summary>
        /// Processes the command of the module. Returns null if the module has no such command.
        /// </summary>
        /// <param name="commandName">Name of the command</param>
        /// <param name="parameters">List of parameters (can be null)</param>
        public virtual object ProcessCommand(string commandName, object[] parameters)
        {
            return null;
        }

        #endregion
    }
}
