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
        /// Registers the object in the translation table and returns its record.
        /// </summary>
        /// <param name="info">Object</param>
        public DataRow RegisterRecord(BaseInfo info)
        {
            var typeInfo = info.TypeInfo;
            var row = TranslationTable.NewRow();

            row["ObjectType"] = typeInfo.ObjectType;
            row["ID"] = info.ObjectID;
            row["CodeName"] = GetValue(info, typeInfo.CodeNameColumn);
            row["GUID"] = GetValue(info, typeInfo.GUIDColumn);

            if (UseAdditionalFields)
            {
                foreach (var field in GetAdditionalFieldNames(typeInfo))
                {
                    if (!TranslationTable.Columns.Contains(field))
                    {
                        TranslationTable.Columns.Add(field);
                    }
                    row[field] = GetValue(info, field);
                }
            }

            TranslationTable.Rows.Add(row);

            return row;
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


        private static object GetValue(BaseInfo info, string columnName)
        {
            return (columnName == null) ? DBNull.Value : Convert.ToString(info.GetValue(columnName)) ?? (object)DBNull.Value;
        }

        #endregion
    }
}
