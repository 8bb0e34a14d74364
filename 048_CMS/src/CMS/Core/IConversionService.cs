namespace CMS.Core
{
    /// <summary>
    /// Converts values between types.
    /// </summary>
    public interface IConversionService
    {
        /// <summary>
        /// Converts the value to <typeparamref name="T"/>. Returns <paramref name="defaultValue"/> when the value is null or cannot be converted.
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="defaultValue">Default value</param>
        T GetValue<T>(object value, T defaultValue);
    }
}
