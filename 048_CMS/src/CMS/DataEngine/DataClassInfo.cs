using System.Data;

namespace CMS.DataEngine
{
    /// <summary>
    /// Data class: a class of objects with its table and form definition.
    /// </summary>
    public class DataClassInfo : AbstractInfo<DataClassInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.class";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(DataClassInfoProvider), OBJECT_TYPE, "CMS.Class", "ClassID", null, "ClassGUID", "ClassName", "ClassDisplayName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Class ID.
        /// </summary>
        public int ClassID
        {
            get
            {
                return GetIntegerValue("ClassID", 0);
            }
            set
            {
                SetValue("ClassID", value);
            }
        }


        /// <summary>
        /// Class code name.
        /// </summary>
        public string ClassName
        {
            get
            {
                return GetStringValue("ClassName", "");
            }
            set
            {
                SetValue("ClassName", value);
            }
        }


        /// <summary>
        /// Database table of the class.
        /// </summary>
        public string ClassTableName
        {
            get
            {
                return GetStringValue("ClassTableName", "");
            }
            set
            {
                SetValue("ClassTableName", value);
            }
        }


        /// <summary>
        /// Form definition (XML) of the class: one field element per column.
        /// </summary>
        public string ClassFormDefinition
        {
            get
            {
                return GetStringValue("ClassFormDefinition", "");
            }
            set
            {
                SetValue("ClassFormDefinition", value);
            }
        }


        /// <summary>
        /// Contact mapping (XML) of the class: one field element a contact column, naming the class's column mapped to it.
        /// </summary>
        public string ClassContactMapping
        {
            get
            {
                return GetStringValue("ClassContactMapping", "");
            }
            set
            {
                SetValue("ClassContactMapping", value);
            }
        }


        /// <summary>
        /// If true, data mapped from the class to a contact overwrite its values.
        /// </summary>
        public bool ClassContactOverwriteEnabled
        {
            get
            {
                return GetBooleanValue("ClassContactOverwriteEnabled", false);
            }
            set
            {
                SetValue("ClassContactOverwriteEnabled", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataClassInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public DataClassInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
