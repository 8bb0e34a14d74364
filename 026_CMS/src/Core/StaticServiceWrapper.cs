namespace CMS.Core
{
    /// <summary>
    /// Static service wrapper class.
    /// </summary>
    /// <typeparam name="InterfaceType">Service interface</typeparam>
    /// <typeparam name="DefaultImplementationType">Service default implementation type</typeparam>
    [System.Obsolete("Type was not intended for public use and will be removed in the next version.")]
    public class StaticServiceWrapper<InterfaceType, DefaultImplementationType>
        where InterfaceType : class
        where DefaultImplementationType : class, InterfaceType, new()
    {
        /// <summary>
        /// Service accessor.
        /// </summary>
        public static InterfaceType Service
        {
            get
            {
                if (!Service<InterfaceType>.IsAvailable)
                {
                    Service<InterfaceType>.Use<DefaultImplementationType>(true, false);
                }

                return Service<InterfaceType>.Entry();
            }
        }
    }
}
