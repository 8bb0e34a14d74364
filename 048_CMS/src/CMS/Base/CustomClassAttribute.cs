using System;

using CMS.Core;

namespace CMS.Base
{
    /// <summary>
    /// Registers custom object type for given class name.
    /// </summary>
    [Obsolete("Use attribute [assembly: RegisterCustomClass(...)]")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class CustomClassAttribute : CMSLoaderAttribute
    {
        #region "Properties"

        /// <summary>
        /// Gets or sets the name of the class for the custom object. 
        /// </summary>
        public string ClassName
        {
            // The name is set only through the constructor or a subclass.
            get;
            protected set;
        }


        /// <summary>
        /// Custom object type
        /// </summary>
        protected string AssemblyName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the type that is used as custom implementation for the specified class.
        /// </summary>
        public Type Type
        {
            get;
            protected set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the CustomClassAttribute class with the specified class name and type.
        /// </summary>
        /// <param name="className">Class name</param>
        /// <param name="type">Type of the class</param>
        public CustomClassAttribute(string className, Type type)
        {
            // AssemblyName is never set here, so PreInit passes whatever a subclass assigns, or
            // null.
            ClassName = className;
            Type = type;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Pre-initialization method. Registers the custom class.
        /// </summary>
        public override void PreInit()
        {
            // The factory builds instances of the given custom type when the class name is
            // requested.
            var factory = new ObjectFactory(Type);
            // Registration runs in PreInit rather than Init, so the custom class is known before
            // anything initializes against it.
            ClassHelper.RegisterCustomClass(AssemblyName, ClassName, factory);
        }

        #endregion
    }
}
