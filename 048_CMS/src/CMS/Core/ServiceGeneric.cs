namespace CMS.Core
{
    /// <summary>
    /// Registers and provides the implementation of the service <typeparamref name="ServiceInterface"/>.
    /// </summary>
    /// <typeparam name="ServiceInterface">Service interface</typeparam>
    public class Service<ServiceInterface>
        where ServiceInterface : class
    {
        #region "Properties"

        /// <summary>
        /// True if an implementation of the service is registered.
        /// </summary>
        public static bool IsAvailable
        {
            get
            {
                return ObjectFactory<ServiceInterface>.CurrentFactory != null;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the implementation of the service.
        /// </summary>
        /// <typeparam name="ImplementationType">Implementation type</typeparam>
        /// <param name="canBeReplaced">If true, the implementation can be replaced later</param>
        /// <param name="replaceCurrent">If true, the current implementation is replaced when it can be replaced</param>
        public static void Use<ImplementationType>(bool canBeReplaced, bool replaceCurrent)
            where ImplementationType : ServiceInterface
        {
            ObjectFactory<ServiceInterface>.SetDefaultObjectTypeTo<ImplementationType>(canBeReplaced, replaceCurrent);
        }


        /// <summary>
        /// Returns the shared instance of the registered implementation.
        /// </summary>
        public static ServiceInterface Entry()
        {
            return ObjectFactory<ServiceInterface>.StaticSingleton();
        }

        #endregion
    }
}
