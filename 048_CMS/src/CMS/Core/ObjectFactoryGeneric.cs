using System;

using CMS.Base;

namespace CMS.Core
{
    /// <summary>
    /// Creates the objects of the given type. The created type can be replaced by an implementation or a decorator.
    /// </summary>
    /// <typeparam name="T">Type (usually an interface) of the created objects</typeparam>
    public class ObjectFactory<T> : AbstractObjectGenerator
    {
        #region "Variables"

        private static T mSingleton;
        private static bool mUsed;
        private static readonly object lockObject = new object();

        #endregion


        #region "Properties"

        /// <summary>
        /// Factory that creates the objects. Null if no type was set, then <typeparamref name="T"/> itself is created.
        /// </summary>
        public static IObjectFactory CurrentFactory
        {
            get;
            private set;
        }


        /// <summary>
        /// If true, the current factory can be replaced by <see cref="SetDefaultObjectTypeTo{NewType}"/>.
        /// </summary>
        public static bool CanReplaceCurrent
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Creates a new object.
        /// </summary>
        public static T New()
        {
            mUsed = true;

            var factory = CurrentFactory;
            if (factory != null)
            {
                return (T)factory.CreateNewObject();
            }

            return (T)Activator.CreateInstance(typeof(T), true);
        }


        /// <summary>
        /// Returns the single shared object, created on the first call.
        /// </summary>
        public static T StaticSingleton()
        {
            if (mSingleton == null)
            {
                lock (lockObject)
                {
                    if (mSingleton == null)
                    {
                        mSingleton = New();
                    }
                }
            }

            return mSingleton;
        }


        /// <summary>
        /// Sets the default type of the created objects.
        /// </summary>
        /// <typeparam name="NewType">New type of the created objects</typeparam>
        /// <param name="canBeReplaced">If true, the new type can be replaced later</param>
        /// <param name="replaceCurrent">If true, the current type is replaced when it can be replaced. Otherwise the type is set only when none is set.</param>
        public static void SetDefaultObjectTypeTo<NewType>(bool canBeReplaced, bool replaceCurrent)
            where NewType : T
        {
            lock (lockObject)
            {
                // The same type set again (e.g. a registered default that a service wrapper already used) keeps the created objects
                if (((CurrentFactory != null) && !(replaceCurrent && CanReplaceCurrent)) || ((CurrentFactory as ObjectFactory)?.CreatedType == typeof(NewType)))
                {
                    return;
                }

                ChangeCreatedTypeTo(typeof(NewType));
                CanReplaceCurrent = canBeReplaced;
            }
        }


        /// <summary>
        /// Changes the type of the created objects.
        /// </summary>
        /// <param name="newType">New type of the created objects</param>
        /// <exception cref="InvalidOperationException">Raised when objects were already created and <see cref="AbstractObjectGenerator.AllowChangeAfterUsed"/> is false.</exception>
        public static void ChangeCreatedTypeTo(Type newType)
        {
            lock (lockObject)
            {
                if (mUsed && !AllowChangeAfterUsed)
                {
                    throw new InvalidOperationException("[ObjectFactory.ChangeCreatedTypeTo]: The type of '" + typeof(T).FullName + "' objects cannot be changed after the objects were created.");
                }

                CurrentFactory = new ObjectFactory(newType);
                mSingleton = default(T);
            }
        }

        #endregion
    }
}
