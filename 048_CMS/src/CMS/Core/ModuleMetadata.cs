using System.Collections.Generic;

namespace CMS.Core
{
    /// <summary>
    /// Describes a module.
    /// </summary>
    public class ModuleMetadata
    {
        #region "Properties"

        /// <summary>
        /// Module name.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }


        /// <summary>
        /// Names of the modules this module extends. The module is initialized after them.
        /// </summary>
        public List<string> Extends
        {
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Module name</param>
        public ModuleMetadata(string name)
        {
            Name = name;
            Extends = new List<string>();
        }

        #endregion
    }
}
