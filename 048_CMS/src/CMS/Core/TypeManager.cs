using System;
using System.Collections.Generic;
using System.Linq;

namespace CMS.Core
{
    /// <summary>
    /// Registers the implementations and decorators declared by the assembly attributes.
    /// </summary>
    public static class TypeManager
    {
        #region "Variables"

        private static readonly HashSet<Type> mGenericTypes = new HashSet<Type>();
        private static readonly HashSet<Type> mAppliedDecorators = new HashSet<Type>();
        private static readonly List<RegisterDecoratorAttribute> mWaitingDecorators = new List<RegisterDecoratorAttribute>();
        private static readonly object lockObject = new object();

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the type as a generic type whose closed versions are created at run time.
        /// </summary>
        /// <param name="type">Type</param>
        public static void RegisterGenericType(Type type)
        {
            lock (lockObject)
            {
                mGenericTypes.Add(type);
            }
        }


        /// <summary>
        /// Registers the implementation of the attribute's interface.
        /// </summary>
        /// <param name="attribute">Implementation attribute</param>
        public static void RegisterImplementation(ImplementationAttribute attribute)
        {
            typeof(ObjectFactory<>).MakeGenericType(attribute.InterfaceType)
                .GetMethod("SetDefaultObjectTypeTo")
                .MakeGenericMethod(attribute.MarkedType)
                .Invoke(null, new object[] { true, true });
        }


        /// <summary>
        /// Registers the decorator of the attribute's interface. A decorator with <see cref="RegisterDecoratorAttribute.ApplyAfter"/> waits until that decorator is applied.
        /// </summary>
        /// <param name="attribute">Decorator attribute</param>
        public static void RegisterDecorator(RegisterDecoratorAttribute attribute)
        {
            lock (lockObject)
            {
                if ((attribute.ApplyAfter != null) && !mAppliedDecorators.Contains(attribute.ApplyAfter))
                {
                    mWaitingDecorators.Add(attribute);
                    return;
                }

                typeof(AbstractDecorator<>).MakeGenericType(attribute.InterfaceType)
                    .GetMethod("Use", new[] { typeof(Type) })
                    .Invoke(null, new object[] { attribute.MarkedType });
                mAppliedDecorators.Add(attribute.MarkedType);

                foreach (var waiting in mWaitingDecorators.Where(d => d.ApplyAfter == attribute.MarkedType).ToList())
                {
                    mWaitingDecorators.Remove(waiting);
                    RegisterDecorator(waiting);
                }
            }
        }

        #endregion
    }
}
