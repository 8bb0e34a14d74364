using System;

using CMS.Core;

namespace CMS.Base
{
    /// <summary>
    /// Registers custom helper type.
    /// </summary>
    [Obsolete("Use attribute [assembly: RegisterCustomHelper(...)]")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class CustomHelperAttribute : CMSLoaderAttribute
    {
        #region "Properties"

        /// <summary>
        /// Gets or sets the type that is used as replacement for the helper.
        /// </summary>
        public Type Type
        {
            get;
            protected set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the CustomHelperAttribute class with the specified type.
        /// </summary>
        /// <param name="type">Type of the class</param>
        public CustomHelperAttribute(Type type)
        {
            // The type must derive from AbstractHelper, or the cast in Init throws
            // InvalidCastException.
            Type = type;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes the specified helper type.
        /// </summary>
        public override void Init()
        {
            var factory = new ObjectFactory(Type);

            // One instance is created and then installed as the default helper for its helper
            // kind.
            var helper = (AbstractHelper)factory.CreateNewObject();
            helper.SetAsDefaultHelper();
        }

        #endregion
    }
}
