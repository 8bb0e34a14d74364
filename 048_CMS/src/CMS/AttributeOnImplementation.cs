using System;

using CMS.Core;

namespace CMS
{
    /// <summary>
    /// Abstract attribute for implementation loader.
    /// </summary>
    public abstract class ImplementationAttribute : AbstractTypeAttribute
    {
        #region "Properties"

        /// <summary>
        /// Interface type
        /// </summary>
        public Type InterfaceType
        {
            // InterfaceType is an alias for the Type stored by the base attribute.
            get
            {
                return Type;
            }
            protected set
            {
                Type = value;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceType">Interface type</param>
        protected ImplementationAttribute(Type interfaceType)
            : base(interfaceType)
        {
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Registers the actual wrapper after initialization.
        /// </summary>
        public override void PreInit()
        {
            // Registration happens at pre-initialization, before regular Init handlers run.
            TypeManager.RegisterImplementation(this);
        }

        #endregion
    }

    /// <summary>
    /// Register type to be used as a wrapper.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class RegisterWrapperAttribute : ImplementationAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceType">Interface type</param>
        /// <param name="implementationType">Implementation type</param>
        public RegisterWrapperAttribute(Type interfaceType, Type implementationType)
            : base(interfaceType)
        {
            // The interface type is kept in Type and the implementation in MarkedType.
            MarkedType = implementationType;
        }
    }
}
