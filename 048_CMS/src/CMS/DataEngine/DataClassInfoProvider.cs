using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Provides the data classes and their tables.
    /// </summary>
    public class DataClassInfoProvider : AbstractInfoProvider<DataClassInfo, DataClassInfoProvider>
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataClassInfoProvider()
            : base(DataClassInfo.TYPEINFO)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the data class with the ID, null if there is none.
        /// </summary>
        /// <param name="classId">Class ID</param>
        public static DataClassInfo GetDataClassInfo(int classId)
        {
            return ProviderObject.GetInfoById(classId);
        }


        /// <summary>
        /// Creates the table of the class from its form definition when it does not exist (PostgreSQL DDL).
        /// </summary>
        /// <param name="dataClassInfo">Data class</param>
        /// <param name="updateColumns">If true, the columns missing in an existing table are added</param>
        public static void EnsureDatabaseStructure(DataClassInfo dataClassInfo, bool updateColumns)
        {
            string table = BaseInfo.Identifier(dataClassInfo.ClassTableName);
            var fields = XElement.Parse(dataClassInfo.ClassFormDefinition).Elements("field").ToList();

            ConnectionHelper.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS " + table + " (" + String.Join(", ", fields.Select(GetColumnDefinition)) + ")", null);

            if (updateColumns)
            {
                foreach (var field in fields)
                {
                    ConnectionHelper.ExecuteNonQuery("ALTER TABLE " + table + " ADD COLUMN IF NOT EXISTS " + GetColumnDefinition(field), null);
                }
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Column definition of the field: its column, type and whether it is the primary key or allows nulls.
        /// </summary>
        private static string GetColumnDefinition(XElement field)
        {
            var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "integer", "integer" }, { "longinteger", "bigint" }, { "double", "double precision" }, { "decimal", "numeric(19, 4)" },
                { "boolean", "boolean" }, { "datetime", "timestamp" }, { "guid", "uuid" }, { "longtext", "text" }, { "binary", "bytea" }
            };

            string column = BaseInfo.Identifier((string)field.Attribute("column"));
            string columnType = (string)field.Attribute("columntype") ?? "text";
            string size = (string)field.Attribute("size");

            if (String.Equals((string)field.Attribute("isPK"), "true", StringComparison.OrdinalIgnoreCase))
            {
                return column + " serial PRIMARY KEY";
            }

            string type;
            if (!types.TryGetValue(columnType, out type))
            {
                type = "varchar(" + (int.TryParse(size, out var length) ? length : 200) + ")";
            }

            bool allowEmpty = String.Equals((string)field.Attribute("allowempty"), "true", StringComparison.OrdinalIgnoreCase);

            return column + " " + type + (allowEmpty ? " NULL" : " NOT NULL");
        }

        #endregion
    }
}
