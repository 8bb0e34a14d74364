using System;

namespace CMS.Base
{
    /// <summary>
    /// Object created on first access.
    /// </summary>
    /// <typeparam name="T">Object type</typeparam>
    public class LazyObject<T>
    {
        #region "Variables"

        private readonly Lazy<T> mValue = new Lazy<T>(() => Activator.CreateInstance<T>());

        #endregion


        #region "Properties"

        /// <summary>
        /// The object, created on first access.
        /// </summary>
        public T Value
        {
            get
            {
                return mValue.Value;
            }
        }

        #endregion
    }
}
