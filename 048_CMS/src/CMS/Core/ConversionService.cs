using System;
using System.Globalization;

namespace CMS.Core
{
    /// <summary>
    /// Default implementation of <see cref="IConversionService"/>, converting with the invariant culture.
    /// </summary>
    internal class ConversionService : IConversionService
    {
        /// <summary>
        /// Converts the value to <typeparamref name="T"/>. Returns <paramref name="defaultValue"/> when the value is null or cannot be converted.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        public T GetValue<T>(object value, T defaultValue)
        {
            if ((value == null) || (value == DBNull.Value))
            {
                return defaultValue;
            }

            if (value is T)
            {
                return (T)value;
            }

            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

                return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when ((ex is FormatException) || (ex is InvalidCastException) || (ex is OverflowException))
            {
                return defaultValue;
            }
        }
    }
}
