using System;
using CMS.Base;
using CMS.Core;

namespace CMS.DataEngine
{
    /// <summary>
    /// Registers custom provider class.
    /// </summary>
    [Obsolete("Use attribute [assembly: RegisterCustomProvider(...)]")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class CustomProviderAttribute : CMSLoaderAttribute
    {
        #region "Properties"

        /// <summary>
        /// Gets or sets the type that is used as custom implementation for the class provider.
        /// </summary>
        public Type Type
        {
            get;
            protected set;
        }

        #endregion
        

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the CustomProviderAttribute class with the specified type.
        /// </summary>
        /// <param name="type">Type of the provider</param>
        public CustomProviderAttribute(Type type)
        {
            // The type must derive from AbstractProvider, or the cast in Init throws
            // InvalidCastException.
            Type = type;
        }


        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes the specified provider type.
        /// </summary>
        public override void Init()
        {
            var factory = new ObjectFactory(Type);

            // The created instance becomes the default provider for its kind.
            var p = (AbstractProvider)factory.CreateNewObject();
            p.SetAsDefaultProvider();
        }

        #endregion
    }
}
