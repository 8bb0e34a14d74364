using System;
using System.Collections.Generic;
using System.Reflection;

namespace CMS.Base
{
    /// <summary>
    /// Container whose columns are its registered properties and expressions, e.g. for macros.
    /// </summary>
    /// <typeparam name="TObject">Container type</typeparam>
    public abstract class AbstractDataContainer<TObject> : ISimpleDataContainer
        where TObject : AbstractDataContainer<TObject>
    {
        #region "Variables"

        private Dictionary<string, Func<TObject, object>> mColumns;

        #endregion


        #region "Properties"

        /// <summary>
        /// Value of the column, null for an unknown column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public object this[string columnName]
        {
            get
            {
                return GetValue(columnName);
            }
            set
            {
                SetValue(columnName, value);
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the columns: by default the properties marked with <see cref="RegisterColumnAttribute"/>.
        /// </summary>
        protected virtual void RegisterColumns()
        {
            foreach (var property in typeof(TObject).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.IsDefined(typeof(RegisterColumnAttribute), true))
                {
                    var getter = property;
                    RegisterColumn(property.Name, x => getter.GetValue(x));
                }
            }
        }


        /// <summary>
        /// Registers the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="getValue">Returns the value of the column</param>
        protected void RegisterColumn(string columnName, Func<TObject, object> getValue)
        {
            mColumns[columnName] = getValue;
        }


        /// <summary>
        /// Returns the value of the column, null for an unknown column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public virtual object GetValue(string columnName)
        {
            if (mColumns == null)
            {
                mColumns = new Dictionary<string, Func<TObject, object>>(StringComparer.OrdinalIgnoreCase);
                RegisterColumns();
            }

            Func<TObject, object> getValue;

            return mColumns.TryGetValue(columnName, out getValue) ? getValue((TObject)this) : null;
        }


        /// <summary>
        /// Sets the value of the column; by default the columns are read-only and false is returned.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value</param>
        public virtual bool SetValue(string columnName, object value)
        {
            return false;
        }

        #endregion
    }
}
