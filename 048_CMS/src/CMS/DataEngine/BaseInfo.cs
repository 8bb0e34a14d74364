using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace CMS.DataEngine
{
    /// <summary>
    /// Base class of the info objects. Keeps the column values of one object and saves them to the table of its type.
    /// </summary>
    public abstract class BaseInfo : CMS.Base.IDataContainer
    {
        #region "Variables"

        private static readonly Regex mIdentifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");
        private GeneralizedInfo mGeneralized;
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        #endregion


        #region "Properties"

        /// <summary>
        /// Type information of the object.
        /// </summary>
        public ObjectTypeInfo TypeInfo
        {
            get;
            protected set;
        }


        /// <summary>
        /// Names of the columns that have a value.
        /// </summary>
        public ICollection<string> ColumnNames
        {
            get
            {
                return mValues.Keys;
            }
        }


        /// <summary>
        /// ID of the object, 0 for an object not saved yet.
        /// </summary>
        public int ObjectID
        {
            get
            {
                return Convert.ToInt32(GetValue(TypeInfo.IDColumn) ?? 0);
            }
        }


        /// <summary>
        /// Type-independent access to the object.
        /// </summary>
        public GeneralizedInfo Generalized
        {
            get
            {
                return mGeneralized ?? (mGeneralized = new GeneralizedInfo(this));
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        protected BaseInfo()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeInfo">Type information</param>
        /// <param name="dr">Data row with the values (can be null)</param>
        protected BaseInfo(ObjectTypeInfo typeInfo, DataRow dr = null)
        {
            TypeInfo = typeInfo;

            if (dr != null)
            {
                foreach (DataColumn column in dr.Table.Columns)
                {
                    SetValue(column.ColumnName, dr[column]);
                }
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Value of the column, null if it has none.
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


        /// <summary>
        /// Returns the value of the column, null if it has none.
        /// </summary>
        /// <param name="columnName">Column name</param>
        public virtual object GetValue(string columnName)
        {
            object value;

            return mValues.TryGetValue(columnName, out value) ? value : null;
        }


        /// <summary>
        /// Sets the value of the column.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value, null or DBNull for no value</param>
        public virtual bool SetValue(string columnName, object value)
        {
            mValues[columnName] = (value == DBNull.Value) ? null : value;

            return true;
        }


        /// <summary>
        /// Inserts the object when it has no ID, else updates it.
        /// </summary>
        public virtual void SetObject()
        {
            if (ObjectID > 0)
            {
                Update();
            }
            else
            {
                Insert();
            }
        }


        /// <summary>
        /// Inserts the object into its table and sets its new ID.
        /// </summary>
        public virtual void Insert()
        {
            var columns = mValues.Keys.Where(column => !column.Equals(TypeInfo.IDColumn, StringComparison.OrdinalIgnoreCase)).ToList();
            var parameters = GetParameters(columns);

            string query = "INSERT INTO " + Identifier(TypeInfo.TableName) + " (" + String.Join(", ", columns.Select(Identifier)) + ") VALUES (" + String.Join(", ", columns.Select(column => "@" + column)) + ")";
            query += ConnectionHelper.IsPostgreSql ? " RETURNING " + Identifier(TypeInfo.IDColumn) : "; SELECT CAST(SCOPE_IDENTITY() AS int)";

            SetValue(TypeInfo.IDColumn, Convert.ToInt32(ConnectionHelper.ExecuteScalar(query, parameters)));
        }


        /// <summary>
        /// Updates the object in its table.
        /// </summary>
        public virtual void Update()
        {
            using (var handler = TypeInfo.Events.Update.StartEvent(new ObjectEventArgs { Object = this }, true))
            {
                if (handler.CanContinue())
                {
                    UpdateData();
                }

                handler.FinishEvent();
            }
        }


        /// <summary>
        /// Returns the names of the columns whose values differ from the stored object (all columns of an object not saved yet).
        /// </summary>
        public List<string> ChangedColumns()
        {
            var stored = (ObjectID > 0) ? ConnectionHelper.ExecuteQuery("SELECT * FROM " + Identifier(TypeInfo.TableName) + " WHERE " + Identifier(TypeInfo.IDColumn) + " = @ID", new QueryDataParameters { { "@ID", ObjectID } }) : null;
            if ((stored == null) || (stored.Tables[0].Rows.Count == 0))
            {
                return mValues.Keys.ToList();
            }

            var row = stored.Tables[0].Rows[0];
            return mValues.Keys.Where(column => !row.Table.Columns.Contains(column) || !Equals(mValues[column], (row[column] == DBNull.Value) ? null : row[column])).ToList();
        }


        private void UpdateData()
        {
            var columns = mValues.Keys.Where(column => !column.Equals(TypeInfo.IDColumn, StringComparison.OrdinalIgnoreCase)).ToList();
            var parameters = GetParameters(columns);
            parameters.Add("@ID", ObjectID);

            ConnectionHelper.ExecuteNonQuery("UPDATE " + Identifier(TypeInfo.TableName) + " SET " + String.Join(", ", columns.Select(column => Identifier(column) + " = @" + column)) + " WHERE " + Identifier(TypeInfo.IDColumn) + " = @ID", parameters);
        }


        /// <summary>
        /// Deletes the object from its table.
        /// </summary>
        public virtual void Delete()
        {
            ConnectionHelper.ExecuteNonQuery("DELETE FROM " + Identifier(TypeInfo.TableName) + " WHERE " + Identifier(TypeInfo.IDColumn) + " = @ID", new QueryDataParameters { { "@ID", ObjectID } });
        }


        private QueryDataParameters GetParameters(IEnumerable<string> columns)
        {
            var parameters = new QueryDataParameters();
            foreach (var column in columns)
            {
                parameters.Add("@" + column, mValues[column]);
            }

            return parameters;
        }


        /// <summary>
        /// Returns the name if it is a plain SQL identifier, else throws.
        /// </summary>
        /// <param name="name">Table or column name</param>
        internal static string Identifier(string name)
        {
            if ((name == null) || !mIdentifier.IsMatch(name))
            {
                throw new ArgumentException("[BaseInfo]: '" + name + "' is not a valid column or table name.");
            }

            return name;
        }

        #endregion


        /// <summary>
        /// Site of the object, from its site ID column; null for a global object or a type without sites.
        /// </summary>
        public virtual CMS.Base.ISiteInfo Site
        {
            get
            {
                int siteId = (TypeInfo.SiteIDColumn != null) ? Convert.ToInt32(GetValue(TypeInfo.SiteIDColumn) ?? 0) : 0;

                return (siteId > 0) ? CMS.SiteProvider.SiteInfoProvider.GetSiteInfo(siteId) : null;
            }
        }
    }
}
