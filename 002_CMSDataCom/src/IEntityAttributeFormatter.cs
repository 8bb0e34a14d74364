using System;

namespace CMS.DataCom
{
    /// <summary>
    /// Internal data format interface.
    /// </summary>
    public interface IEntityAttributeFormatter
    {
        /// <summary>
        /// Formats boolean value. 
        /// </summary>
        /// <param name="value"> Value of boolean type.</param>
        /// <returns>Formatted string value.</returns>
        string Format(bool value);

        /// <summary>
        /// Formats long integer value.
        /// </summary>
        /// <param name="value">Value of long integer type.</param>
        /// <returns>Formatted string value.</returns>
        string Format(long value);

        /// <summary>
        /// Formats decimal value.
        /// </summary>
        /// <param name="value">Value of decimal type.</param>
        /// <returns>Formatted string value.</returns>
        string Format(decimal value);

        /// <summary>
        /// Formats  <see cref="System.DateTime">value</see>.
        /// </summary>
        /// <param name="value"><see cref="System.DateTime">Value</see> to format.</param>
        /// <returns>Formatted string value.</returns>
        string Format(DateTime value);
    }
}
