using System;

namespace CMS.Core
{
    /// <summary>
    /// Factory that creates new objects of the given type.
    /// </summary>
    public class ObjectFactory : IObjectFactory
    {
        #region "Properties"

        /// <summary>
        /// Type of the created objects.
        /// </summary>
        public Type CreatedType
        {
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Type of the created objects</param>
        public ObjectFactory(Type type)
        {
            CreatedType = type;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Creates a new object of the given type through its parameterless constructor.
        /// </summary>
        public object CreateNewObject()
        {
            return Activator.CreateInstance(CreatedType, true);
        }

        #endregion
    }
}
