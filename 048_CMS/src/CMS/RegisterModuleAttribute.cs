using System;

using CMS.Core;

namespace CMS
{
    /// <summary>
    /// Registers the module type, so the module is created and initialized when the CMS application starts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class RegisterModuleAttribute : AbstractTypeAttribute
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="moduleType">Module type, derived from <see cref="ModuleEntry"/></param>
        public RegisterModuleAttribute(Type moduleType)
            : base(moduleType)
        {
            MarkedType = moduleType;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the module type in the <see cref="ModuleManager"/>.
        /// </summary>
        public override void PreInit()
        {
            ModuleManager.RegisterModule(MarkedType);
        }

        #endregion
    }
}
