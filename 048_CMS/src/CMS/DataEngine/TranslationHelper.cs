using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Translation table of objects: for each registered object its type, ID, code name and GUID, so references by ID can be
    /// translated to another database.
    /// </summary>
    public class TranslationHelper
    {
        #region "Properties"

        /// <summary>
        /// Translation table: columns ObjectType, ID, CodeName, GUID and the additional fields.
        /// </summary>
        public DataTable TranslationTable
        {
            get;
        } = new DataTable("Translations")
        {
            Columns = { "ObjectType", { "ID", typeof(int) }, "CodeName", "GUID" }
        };


        /// <summary>
        /// Returns if additional fields should be used.
        /// </summary>
        internal virtual bool UseAdditionalFields
        {
            get
            {
                return false;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Gets the additional fields recorded for the objects of the type.
        /// </summary>
        /// <param name="typeInfo">Type info.</param>
        internal virtual ICollection<string> GetAdditionalFieldNames(ObjectTypeInfo typeInfo)
        {
            return new List<string>();
        }


        /// <summary>
        /// Returns the record of the object, null if it is not registered.
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <param name="id">Object ID</param>
        public DataRow GetRecord(string objectType, int id)
        {
            return TranslationTable.Rows.Cast<DataRow>().FirstOrDefault(row => ((string)row["ObjectType"] == objectType) && ((int)row["ID"] == id));
        }


        /// <summary>
        /// Translates the ID in the column of the object from the imported data to the ID of the same object in the database,
        /// found by the GUID or code name of its record. An ID without a record stays as it is. Returns false if the object
        /// of a record is not in the database and <paramref name="failIfMissing"/> is true.
        /// </summary>
        /// <param name="info">Object</param>
        /// <param name="columnName">Column with the ID</param>
        /// <param name="objectType">Object type of the ID</param>
        /// <param name="siteId">Site of the object, -1 for any site</param>
        /// <param name="nullIfMissing">If true, the column is set to null when the object is not in the database</param>
        /// <param name="failIfMissing">If true, false is returned when the object is not in the database</param>
        public bool TranslateColumn(BaseInfo info, string columnName, string objectType, int siteId, bool nullIfMissing, bool failIfMissing)
        {
            int id = Convert.ToInt32(info.GetValue(columnName) ?? 0);
            var record = (id > 0) ? GetRecord(objectType, id) : null;
            if (record == null)
            {
                return true;
            }

            int newId = GetDatabaseID(ObjectTypeInfo.GetTypeInfo(objectType), record, siteId);
            if (newId > 0)
            {
                info.SetValue(columnName, newId);
                return true;
            }

            if (nullIfMissing)
            {
                info.SetValue(columnName, null);
                return true;
            }

            return !failIfMissing;
        }


        private static int GetDatabaseID(ObjectTypeInfo typeInfo, DataRow record, int siteId)
        {
            string column = (record["GUID"] != DBNull.Value) ? typeInfo?.GUIDColumn : null;
            column = column ?? ((record["CodeName"] != DBNull.Value) ? typeInfo?.CodeNameColumn : null);
            if (column == null)
            {
                return 0;
            }

            var where = new WhereCondition().WhereEquals(column, (column == typeInfo.GUIDColumn) ? (object)new Guid((string)record["GUID"]) : record["CodeName"]);
            if ((siteId > 0) && (typeInfo.SiteIDColumn != null))
            {
                where.WhereEquals(typeInfo.SiteIDColumn, siteId);
            }

            var ds = ConnectionHelper.ExecuteQuery("SELECT " + BaseInfo.Identifier(typeInfo.IDColumn) + " FROM " + BaseInfo.Identifier(typeInfo.TableName) + " WHERE " + where, where.Parameters);

            return (ds.Tables[0].Rows.Count > 0) ? Convert.ToInt32(ds.Tables[0].Rows[0][0]) : 0;
        }

        #endregion
    }
}
