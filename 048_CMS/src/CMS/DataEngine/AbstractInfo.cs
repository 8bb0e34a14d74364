using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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


        /// <summary>
        /// Constructor, copies the values of the source object; without <paramref name="keepSourceData"/> the copy has no ID, so saving it inserts a new object.
        /// </summary>
        /// <param name="typeInfo">Type information</param>
        /// <param name="dataClass">Data of the source object</param>
        /// <param name="keepSourceData">If true, the copy keeps the ID of the source</param>
        protected AbstractInfo(ObjectTypeInfo typeInfo, BaseInfo dataClass, bool keepSourceData)
            : base(typeInfo)
        {
            foreach (var column in dataClass.ColumnNames.Where(column => keepSourceData || !column.Equals(typeInfo.IDColumn, StringComparison.OrdinalIgnoreCase)))
            {
                SetValue(column, dataClass.GetValue(column));
            }
        }

        #endregion


        #region "Properties"

        /// <summary>
        /// Data of the object (the object itself holds its column values).
        /// </summary>
        public BaseInfo DataClass
        {
            get
            {
                return this;
            }
        }


        /// <summary>
        /// Names of the columns of the object.
        /// </summary>
        public new virtual List<string> ColumnNames
        {
            get
            {
                return base.ColumnNames.ToList();
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Saves the object: inserts it when it has no ID, else updates it.
        /// </summary>
        protected new virtual void SetObject()
        {
            base.SetObject();
        }


        /// <summary>
        /// Deletes the object.
        /// </summary>
        protected virtual void DeleteObject()
        {
            Delete();
        }


        /// <summary>
        /// Returns the query that reads the data of the objects; by default the class's query "selectall".
        /// </summary>
        protected virtual IDataQuery GetDataQueryInternal()
        {
            return new DataQuery(TypeInfo.ObjectClassName, "selectall");
        }


        /// <summary>
        /// Column with the display name of the object; by default that of the type.
        /// </summary>
        protected virtual string DisplayNameColumn
        {
            get
            {
                return TypeInfo.DisplayNameColumn;
            }
        }


        /// <summary>
        /// Returns the names of the columns of the object; by default those that have a value.
        /// </summary>
        protected virtual List<string> GetColumnNames()
        {
            return ColumnNames.ToList();
        }


        /// <summary>
        /// Returns the column names without duplicates, in their order.
        /// </summary>
        /// <param name="columnNames">Column names</param>
        protected List<string> CombineColumnNames(params string[] columnNames)
        {
            return columnNames.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }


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
