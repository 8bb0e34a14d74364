using System;
using System.Data;
using System.Globalization;

using CMS.Helpers;

namespace CMS.DataEngine
{
    /// <summary>
    /// Base class of the info objects of one type.
    /// </summary>
    /// <typeparam name="TInfo">Info type</typeparam>
    public abstract class AbstractInfo<TInfo> : BaseInfo, IInfo
        where TInfo : AbstractInfo<TInfo>, new()
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeInfo">Type information</param>
        protected AbstractInfo(ObjectTypeInfo typeInfo)
            : base(typeInfo)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="typeInfo">Type information</param>
        /// <param name="dr">Data row with the values</param>
        protected AbstractInfo(ObjectTypeInfo typeInfo, DataRow dr)
            : base(typeInfo, dr)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the integer value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Value for no or a wrong value</param>
        protected int GetIntegerValue(string columnName, int defaultValue)
        {
            return ValidationHelper.GetInteger(GetValue(columnName), defaultValue);
        }


        /// <summary>
        /// Returns the text value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Value for no value</param>
        protected string GetStringValue(string columnName, string defaultValue)
        {
            var value = GetValue(columnName);

            return (value == null) ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Returns the boolean value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Value for no or a wrong value</param>
        protected bool GetBooleanValue(string columnName, bool defaultValue)
        {
            return ValidationHelper.GetBoolean(GetValue(columnName), defaultValue);
        }


        /// <summary>
        /// Returns the date and time value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="defaultValue">Value for no value</param>
        protected DateTime GetDateTimeValue(string columnName, DateTime defaultValue)
        {
            var value = GetValue(columnName);

            return (value == null) ? defaultValue : Convert.ToDateTime(value);
        }

        #endregion
    }
}
