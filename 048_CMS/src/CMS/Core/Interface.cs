using CMS.Core;

namespace CMS.Core
{
    /// <summary>Allows registration of decorators and default implementation of the interface.</summary>
    /// <typeparam name="InterfaceType">Type of the interface.</typeparam>
    public class Interface<InterfaceType>
        where InterfaceType : class
    {
        /// <summary>Registers decorator.</summary>
        /// <typeparam name="DecoratorType">Type of the decorator.</typeparam>
        public static void UseDecorator<DecoratorType>()
            where DecoratorType : InterfaceType, new()
        {
            // The same as AbstractDecorator.Use; each call wraps whatever factory is currently
            // registered.
            AbstractDecorator<InterfaceType>.Use<DecoratorType>();
        }

        /// <summary>Registers default implementation.</summary>
        /// <typeparam name="ImplementationType">Type of the implementation.</typeparam>
        public static void UseDefaultImplementation<ImplementationType>()
            where ImplementationType : class, InterfaceType, new()
        {
            // Call this before UseDecorator, because decorators capture the factory that is
            // current when they are registered and would otherwise wrap the old default.
            ObjectFactory<InterfaceType>.SetDefaultObjectTypeTo<ImplementationType>(true, true);
        }
    }
}
