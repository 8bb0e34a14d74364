using System;

using CMS.Core;

namespace CMS.Base
{
    /// <summary>
    /// Registers custom manager type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [Obsolete("Use attribute [assembly: RegisterCustomManager(...)]")]
    public class CustomManagerAttribute : CMSLoaderAttribute
    {
        #region "Properties"

        /// <summary>
        /// Gets or sets the type that is used as replacement for the manager.
        /// </summary>
        public Type Type
        {
            get;
            protected set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the CustomManagerAttribute class with the specified type.
        /// </summary>
        /// <param name="type">Type of the class</param>
        public CustomManagerAttribute(Type type)
        {
            // The type must derive from AbstractManager, or the cast in Init throws
            // InvalidCastException.
            Type = type;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes the specified manager type.
        /// </summary>
        public override void Init()
        {
            var factory = new ObjectFactory(Type);

            // The instance exists only to reach ChangeManagerTypeTo, which switches the manager
            // type for later creation.
            var manager = (AbstractManager)factory.CreateNewObject();
            manager.ChangeManagerTypeTo(Type);
        }

        #endregion
    }
}
