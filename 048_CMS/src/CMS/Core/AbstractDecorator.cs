using System;

using CMS.Core;

namespace CMS.Core
{
    /// <summary>
    /// Partial implementation of the <see cref="IDecorator{T}"/>
    /// interface.
    /// </summary>
    /// <typeparam name="InterfaceType">The contract type extended by the derived decorator.</typeparam>          
    public abstract class AbstractDecorator<InterfaceType>
    {
        private InterfaceType mImmediateBase;
        private AbstractDecorator<InterfaceType> mTopMost;

        /// <summary>
        /// Gets the decorator that's overriding the current one or <c>null</c> if this decorator is the topmost 
        /// one or it's not overriden by any other decorator.
        /// </summary>
        public InterfaceType OverrideBy
        {
            get 
            {
                // The topmost decorator has no one overriding it, so it returns null or default.
                if (TopMost == this)
                    return default(InterfaceType);

                // The cast goes through object because a generic type parameter cannot be cast
                // directly from a class type.
                return (InterfaceType)(object)TopMost; 
            }
        }

        /// <summary>
        /// Returns true if this decorator as been overriden by another one.
        /// </summary>
        public bool Overriden
        {
            get
            {
                return OverrideBy != null;
            }
        }

        /// <summary>
        /// Gets the base object for this decorator, which might be another decorator or 
        /// the real target concrete implementation.
        /// </summary>
        protected InterfaceType ImmediateBase
        {
            get 
            {
                // The base object is created once on first access. This also links this decorator
                // to its child, so the chain only exists after first access.
                if (mImmediateBase == null)
                {
                    var immediateBase = CreateBaseObject();
                    mImmediateBase = immediateBase;
                }
                
                return mImmediateBase;
            }
        }

        /// <summary>
        /// Gets if this decorator is the topmost decorator or not.
        /// </summary>
        protected bool IsTopMost
        {
            get
            {
                return TopMost == this;
            }
        }

        /// <summary>
        /// Returns the last decorator instance on which <see cref="Use"/> was called to 
        /// decorate the actual implementation.
        /// </summary>
        protected AbstractDecorator<InterfaceType> TopMost
        {
            get
            {
                // Walks up through the parents and caches the outermost decorator. The cache is
                // not cleared if links change later.
                if (mTopMost == null)
                {
                    if (ParentDecorator != null)
                        mTopMost = ParentDecorator.TopMost;
                    else
                        mTopMost = this;
                }
                
                return mTopMost;
            }
        }

        /// <summary>
        /// The decorator that directly decorates this one.
        /// </summary>
        private AbstractDecorator<InterfaceType> ParentDecorator
        {
            get;
            set;
        }

        /// <summary>
        /// The decorator for which this one is the base decorator.
        /// </summary>
        private AbstractDecorator<InterfaceType> ChildDecorator
        {
            get;
            set;
        }        

        /// <summary>
        /// List of base object factories.
        /// </summary>
        static System.Collections.Hashtable mBaseFactories = new System.Collections.Hashtable();
        /// <summary>
        /// The table is keyed by decorator type and shared by every decorator of the same closed
        /// InterfaceType. Each decorator maps to the factory that was current before it was
        /// installed.
        /// </summary>
        static System.Collections.Hashtable BaseFactories
        {
            get
            {
                return mBaseFactories;
            }
            set
            {
                mBaseFactories = value;
            }
        }

        /// <summary>
        /// Class constructor to ensure registration when used as a generic type.
        /// </summary>
        static AbstractDecorator()
        {
            // Set this so it's known that each closed version
            // of this type is a generic type.
            TypeManager.RegisterGenericType(typeof(AbstractDecorator<InterfaceType>));
        }

        /// <summary>
        /// Creates the immediate non-virtual instance of the base object.
        /// </summary>
        protected virtual InterfaceType CreateBaseObject()
        {
            // The lookup uses the runtime type, so a subclass of the type registered in Use finds
            // no factory and throws.
            var factory = BaseFactories[GetType()] as IObjectFactory;
            if (factory == null)
                throw new Exception("[AbstractDecorator.Base]: The decorator wasn't properly initialized. You must call the method ApplyTo<InterfaceType> after the object factory is initialized with the default object implementation to initialize the decorator.");

            var result = (InterfaceType)factory.CreateNewObject();
            var decorator = result as AbstractDecorator<InterfaceType>;
            if (decorator != null)
            {
                // Links the pair both ways so TopMost and the chain walk can cross decorator
                // layers.
                decorator.ParentDecorator = this;
                this.ChildDecorator = decorator;
            }
            else
            {
                // A concrete non-decorator base can be told which topmost decorator wraps it, so
                // its own calls can go through the whole chain.
                var overridable = result as IOverridable<InterfaceType>;
                if (overridable != null)
                    overridable.OverrideBy = (InterfaceType)(object)TopMost;
            }

            return result;
        }

        /// <summary>
        /// Initializes the decorator so it will be instantiated when trying
        /// to obtain a new instance of <typeparamref name="InterfaceType"/>.
        /// </summary>
        /// <typeparam name="DecoratorType">The type of the decorator.</typeparam>
        /// <remarks>
        /// The only mandatory constraint is that the decorator constructor accepts
        /// an instance of the decorated base type.
        /// </remarks>
        public static void Use<DecoratorType>()
            where DecoratorType : InterfaceType, new()
        {
            Use(typeof(DecoratorType));
        }

        /// <summary>
        /// Initializes the decorator so it will be instantiated when trying
        /// to obtain a new instance of <typeparamref name="InterfaceType"/>.
        /// </summary>
        /// <param name="decoratorType">The type of the decorator.</param>
        /// <remarks>
        /// The only mandatory constraint is that the decorator constructor accepts
        /// an instance of the decorated base type.
        /// </remarks>
        public static void Use(Type decoratorType)
        {
            // Saves the previous factory before replacing it; this is what makes stacking work.
            // After Use(A) then Use(B), B's base is A and A's base is the original implementation.
            BaseFactories[decoratorType] = ObjectFactory<InterfaceType>.CurrentFactory;

            ObjectFactory<InterfaceType>.ChangeCreatedTypeTo(decoratorType);
            // Keeps the factory replaceable so that later decorators or implementations can still
            // be stacked.
            ObjectFactory<InterfaceType>.CanReplaceCurrent = true;
        }

        /// <summary>
        /// Returns a converted instance of the first decorator in the chain
        /// of decorators from the most specialized to the least, or <c>null</c> if 
        /// none of the decorators are of the requested type.
        /// </summary>
        /// <typeparam name="TargetInterfaceType">The interface type of the target decorator.</typeparam>
        public TargetInterfaceType As<TargetInterfaceType>()
            where TargetInterfaceType : class, InterfaceType
        {
            // The search starts from the outermost decorator, so the most recently applied
            // matching layer wins.
            return GetFirstFound<TargetInterfaceType>(this.TopMost);
        }

        protected static TargetInterfaceType GetFirstFound<TargetInterfaceType>(InterfaceType start) where TargetInterfaceType : class, InterfaceType
        {
            var result = start as TargetInterfaceType;
            if (result != null)
            {
                return result;
            }

            // If start is not a decorator this passes null, and the result is default.
            var start2 = start as AbstractDecorator<InterfaceType>;
            return GetFirstFound<TargetInterfaceType>(start2);
        }

        protected static TargetInterfaceType GetFirstFound<TargetInterfaceType>(AbstractDecorator<InterfaceType> start) where TargetInterfaceType : class, InterfaceType
        {
            var current = start;
            if (current != null)
            {
                // Walks outer to inner through the child links; only the innermost layer looks at
                // its concrete base.
                do
                {
                    var result = current as TargetInterfaceType;
                    if (result != null)
                        return result;

                    if (current.ChildDecorator == null)
                    {
                        // Reading ImmediateBase may create the base object and link a new child.
                        // If a child was linked, the walk continues into it.
                        result = current.ImmediateBase as TargetInterfaceType;
                        if (result != null)
                            return result;
                        if (current.ChildDecorator == null)
                            break;
                        current = current.ChildDecorator;
                    }
                    else
                        current = current.ChildDecorator;

                } while (true);
            }

            return default(TargetInterfaceType);
        }

        public static ResultType ConvertTo<ResultType>(InterfaceType source) where ResultType : class, InterfaceType
        {
            if (source == null)
            {
                // A null source gives null, so callers must handle a missing result.
                return default(ResultType);
            }

            // A decorated source is searched through its whole chain; a plain object gets only a
            // direct cast.
            var decorator = source as AbstractDecorator<InterfaceType>;
            if (decorator != null)
            {
                return decorator.As<ResultType>();
            }

            return source as ResultType;
        }
    }

    /// <summary>
    /// Partial implementation of the <see cref="IDecorator{T}"/>
    /// interface, with the added convenience of providing a typed base property.
    /// </summary>
    /// <typeparam name="InterfaceType">The contract type extended by the derived decorator.
    /// Typically an interface, but can also be an actual class.</typeparam>
    /// <typeparam name="ExtendedType">The actual implementation being decorated. <see cref="ExtendedType"/> must derive from
    /// <see cref="InterfaceType"/>. </typeparam>    
    public abstract class AbstractDecorator<InterfaceType, ExtendedType> : AbstractDecorator<InterfaceType>
        where InterfaceType : class
        where ExtendedType : class, InterfaceType
    {
        private ExtendedType mBase = default(ExtendedType);

        /// <summary>
        /// Gets the closest immediate base interface that is either the actual 
        /// concrete type or a decorator to it.
        /// </summary>
        protected ExtendedType Base
        {
            get
            {
                // Resolved and cached on first use: the first layer below this one that is an
                // ExtendedType, or null if none is.
                if (mBase == null)
                {
                    mBase = AbstractDecorator<InterfaceType>.GetFirstFound<ExtendedType>(this.ImmediateBase);
                }
                return mBase;
            }
        }

        /// <summary>
        /// Keep the constructor protected so it can't be instantiated
        /// outside the context of the decorated object.
        /// </summary>
        protected AbstractDecorator()
        {

        }
    }
}
