using System;

namespace CMS.Core
{
    /// <summary>
    /// Registers and resolves the services of the system.
    /// </summary>
    public static class Service
    {
        /// <summary>
        /// Service provider of the host application. When set, it supplies the constructor parameters of the implementations
        /// that have no parameterless constructor.
        /// </summary>
        public static IServiceProvider ServiceProvider
        {
            get;
            set;
        }


        /// <summary>
        /// Registers <typeparamref name="ImplementationType"/> as the implementation of <typeparamref name="ServiceInterface"/>, replacing the current one.
        /// </summary>
        /// <typeparam name="ServiceInterface">Service interface</typeparam>
        /// <typeparam name="ImplementationType">Implementation type</typeparam>
        public static void Use<ServiceInterface, ImplementationType>()
            where ServiceInterface : class
            where ImplementationType : ServiceInterface
        {
            Service<ServiceInterface>.Use<ImplementationType>(true, true);
        }


        /// <summary>
        /// Returns the implementation of the service.
        /// </summary>
        /// <typeparam name="ServiceInterface">Service interface</typeparam>
        public static ServiceInterface Resolve<ServiceInterface>()
            where ServiceInterface : class
        {
            return Service<ServiceInterface>.Entry();
        }
    }
}
