using System;

namespace CMS
{
    /// <summary>
    /// Abstract attribute which wraps the given type and performs actions on CMS application startup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class AbstractTypeAttribute : Attribute, IPreInitAttribute
    {
        /// <summary>
        /// The given type of this attribute.
        /// </summary>
        protected Type Type { get; set; }

        /// <summary>
        /// The type marked with this attribute.
        /// </summary>
        public Type MarkedType { get; protected set; }


        /// <summary>
        /// Constructor.
        /// Creates an instance of attribute given the type.
        /// </summary>
        /// <param name="type">The type to be wrapped</param>
        protected AbstractTypeAttribute(Type type)
        {
            // Only Type is set here. MarkedType stays null unless a derived class sets it through
            // its protected setter.
            Type = type;
        }


        /// <summary>
        /// This method is fired on specific system event.
        /// </summary>
        public abstract void PreInit();
    }
}
