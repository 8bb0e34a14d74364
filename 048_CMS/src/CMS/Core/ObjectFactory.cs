using System;

namespace CMS.Core
{
    /// <summary>
    /// Factory that creates new objects of the given type.
    /// </summary>
    public class ObjectFactory : IObjectFactory
    {
        #region "Variables"

        /// <summary>
        /// Type of the created objects.
        /// </summary>
        private readonly Type mCreatedType;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Type of the created objects</param>
        public ObjectFactory(Type type)
        {
            mCreatedType = type;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Creates a new object of the given type through its parameterless constructor.
        /// </summary>
        public object CreateNewObject()
        {
            return Activator.CreateInstance(mCreatedType, true);
        }

        #endregion
    }
}
