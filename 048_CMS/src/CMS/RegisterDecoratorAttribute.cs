using CMS.Core;
using System;

namespace CMS
{
    /// <summary>
    /// Register type to be used as a wrapper.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class RegisterDecoratorAttribute : AbstractTypeAttribute
    {
        #region "Properties"

        /// <summary>
        /// Interface type to register the wrapper for.
        /// </summary>
        public Type InterfaceType
        {
            // Aliases the base attribute's Type.
            get
            {
                return Type;
            }
            protected set
            {
                Type = value;
            }
        }

        /// <summary>
        /// Optionally specify to which decorator of InterfaceType this decorator should be applied to
        /// </summary>
        public System.Type ApplyAfter { get; set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceType">Interface type to register the wrapper for</param>        
        /// <param name="implementationType">Implementation type</param>
        public RegisterDecoratorAttribute(Type interfaceType, Type implementationType)
            : base(interfaceType)
        {
            // MarkedType holds the decorator implementation; Type holds the decorated interface.
            MarkedType = implementationType;
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Registers the actual wrapper type.
        /// </summary>
        public override void PreInit()
        {
            // Hands the attribute to TypeManager, which reads InterfaceType, MarkedType and
            // ApplyAfter.
            TypeManager.RegisterDecorator(this);
        }

        #endregion
    }
}
