using CMS.Helpers;

namespace CMS.Base
{
    /// <summary>
    /// Value kept for the current request.
    /// </summary>
    /// <typeparam name="T">Value type</typeparam>
    public class RequestStockValue<T>
    {
        #region "Variables"

        private readonly string mKey;
        private readonly T mDefaultValue;

        #endregion


        #region "Properties"

        /// <summary>
        /// Value for the current request, or the default value if none is set.
        /// </summary>
        public T Value
        {
            get
            {
                object value = RequestStockHelper.GetItem(mKey);
                return (value == null) ? mDefaultValue : (T)value;
            }
            set
            {
                RequestStockHelper.Add(mKey, value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Key of the value in the request items</param>
        /// <param name="defaultValue">Default value</param>
        public RequestStockValue(string key, T defaultValue)
        {
            mKey = key;
            mDefaultValue = defaultValue;
        }

        #endregion


        #region "Operators"

        /// <summary>
        /// Returns the value for the current request.
        /// </summary>
        /// <param name="value">Request stock value</param>
        public static implicit operator T(RequestStockValue<T> value)
        {
            return value.Value;
        }

        #endregion
    }
}
