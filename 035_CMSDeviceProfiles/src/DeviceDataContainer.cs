using System;
using System.Collections.Generic;

using CMS.Base;
using CMS.Helpers;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Read-only view over a dictionary whose keys must already be lowercase. The dictionary is
    /// held by reference, not copied.
    /// </summary>
    internal class DeviceDataContainer : ISimpleDataContainer
    {
        #region "Variables"

        private readonly Dictionary<string, string> mData;

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceDataContainer(Dictionary<string, string> dataDictionary)
        {
            mData = dataDictionary;
        }


        /// <summary>
        /// Gets the value of column with specified name.
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        public object this[string columnName]
        {
            get
            {
                return GetValue(columnName);
            }
            set
            {
                // The container is read-only; values are fixed when it is built.
                throw new NotSupportedException("Setting values is not allowed with this container.");
            }
        }


        /// <summary>
        /// Gets the value of column with specified name.
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        public object GetValue(string columnName)
        {
            // The name is lowercased before lookup, so "HardwareModel" finds "hardwaremodel". A
            // null, empty or unknown name gives string.Empty, never null.
            if (!string.IsNullOrEmpty(columnName) && mData.ContainsKey(columnName.ToLowerCSafe()))
            {
                return ValidationHelper.GetString(mData[columnName.ToLowerCSafe()], string.Empty);
            }
            return string.Empty;
        }


        /// <summary>
        /// Setting values is not allowed with this container.
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        public bool SetValue(string columnName, object value)
        {
            throw new NotSupportedException("Setting values is not allowed with this container.");
        }
    }
}
