using System;
using System.Linq;
using System.Reflection;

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


        #region "Properties"

        /// <summary>
        /// Type of the created objects.
        /// </summary>
        internal Type CreatedType
        {
            get
            {
                return mCreatedType;
            }
        }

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
        /// Creates a new object of the given type through its parameterless constructor,
        /// or else through its public constructor with the most parameters, taken from <see cref="Service.ServiceProvider"/>.
        /// </summary>
        public object CreateNewObject()
        {
            var provider = Service.ServiceProvider;
            if (mCreatedType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(mCreatedType, true);
            }

            var constructor = mCreatedType.GetConstructors().OrderByDescending(ctor => ctor.GetParameters().Length).First();

            return constructor.Invoke(constructor.GetParameters().Select(parameter => ((provider != null) ? provider.GetService(parameter.ParameterType) : ResolveService(parameter.ParameterType))).ToArray());
        }



        /// <summary>
        /// Returns the registered implementation of the service, for a constructor parameter when the host hands in no service provider.
        /// </summary>
        /// <param name="serviceType">Service interface</param>
        private static object ResolveService(Type serviceType)
        {
            return typeof(Service).GetMethod("Resolve").MakeGenericMethod(serviceType).Invoke(null, null);
        }

        #endregion
    }
}
