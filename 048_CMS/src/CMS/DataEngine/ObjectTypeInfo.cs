using System;
using System.Collections.Generic;

namespace CMS.DataEngine
{
    /// <summary>
    /// Describes an object type: its class, table and the columns with special meaning.
    /// </summary>
    public class ObjectTypeInfo
    {
        private static readonly Dictionary<string, ObjectTypeInfo> mTypeInfos = new Dictionary<string, ObjectTypeInfo>(StringComparer.OrdinalIgnoreCase);


        #region "Properties"

        /// <summary>
        /// Type of the provider of the objects.
        /// </summary>
        public Type ProviderType
        {
            get;
            private set;
        }


        /// <summary>
        /// Maximal length of the code name; 0 for the default length.
        /// </summary>
        public int MaxCodeNameLength
        {
            get;
            set;
        }


        /// <summary>
        /// Object type name.
        /// </summary>
        public string ObjectType
        {
            get;
            private set;
        }


        /// <summary>
        /// Class name of the objects, e.g. CMS.Class.
        /// </summary>
        public string ObjectClassName
        {
            get;
            private set;
        }


        /// <summary>
        /// Database table of the objects: the class name with '_' for '.', e.g. CMS_Class.
        /// </summary>
        public string TableName
        {
            get
            {
                return ObjectClassName.Replace('.', '_');
            }
        }


        /// <summary>
        /// ID column.
        /// </summary>
        public string IDColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Time stamp column.
        /// </summary>
        public string TimeStampColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// GUID column.
        /// </summary>
        public string GUIDColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Code name column.
        /// </summary>
        public string CodeNameColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Display name column.
        /// </summary>
        public string DisplayNameColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Binary data column.
        /// </summary>
        public string BinaryColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Site ID column.
        /// </summary>
        public string SiteIDColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Parent ID column.
        /// </summary>
        public string ParentIDColumn
        {
            get;
            private set;
        }


        /// <summary>
        /// Object type of the parent.
        /// </summary>
        public string ParentObjectType
        {
            get;
            private set;
        }


        /// <summary>
        /// Continuous integration settings of the type.
        /// </summary>
        public ContinuousIntegrationSettings ContinuousIntegrationSettings
        {
            get;
            set;
        } = new ContinuousIntegrationSettings();



        /// <summary>
        /// Events of the objects of the type.
        /// </summary>
        public ObjectEvents Events
        {
            get;
        } = new ObjectEvents();


        /// <summary>
        /// Dependencies on other object types.
        /// </summary>
        public IList<ObjectDependency> DependsOn
        {
            get;
            set;
        }


        /// <summary>
        /// How the changes of the objects are logged for staging.
        /// </summary>
        public SynchronizationTypeEnum LogSynchronization
        {
            get;
            set;
        }


        /// <summary>
        /// True if the changes of the objects are logged into the event log.
        /// </summary>
        public bool LogEvents
        {
            get;
            set;
        } = true;


        /// <summary>
        /// True if the objects bind their parent to the objects depended on.
        /// </summary>
        public bool IsBinding
        {
            get;
            set;
        }


        /// <summary>
        /// Object types the objects are a binding of, besides the parent type.
        /// </summary>
        public List<string> RegisterAsBindingToObjectTypes
        {
            get;
            set;
        }


        /// <summary>
        /// True if the objects are not stored in a table of their own but come from another source.
        /// </summary>
        public bool IsVirtualObject
        {
            get;
            set;
        }


        /// <summary>
        /// True if the objects of the type can be exported.
        /// </summary>
        public bool AllowDataExport
        {
            get;
            set;
        }


        /// <summary>
        /// Default order of the objects in queries.
        /// </summary>
        public string DefaultOrderBy
        {
            get;
            set;
        }


        /// <summary>
        /// True if the objects can have object relationships (rows of the type cms.objectrelationship).
        /// </summary>
        public bool HasObjectRelationships
        {
            get;
            set;
        }


        /// <summary>
        /// True if the values of the objects can contain macros.
        /// </summary>
        public bool ContainsMacros
        {
            get;
            set;
        } = true;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="providerType">Provider type</param>
        /// <param name="objectType">Object type</param>
        /// <param name="objectClassName">Class name</param>
        /// <param name="idColumn">ID column</param>
        /// <param name="timeStampColumn">Time stamp column</param>
        /// <param name="guidColumn">GUID column</param>
        /// <param name="codeNameColumn">Code name column</param>
        /// <param name="displayNameColumn">Display name column</param>
        /// <param name="binaryColumn">Binary column</param>
        /// <param name="siteIDColumn">Site ID column</param>
        /// <param name="parentIDColumn">Parent ID column</param>
        /// <param name="parentObjectType">Parent object type</param>
        public ObjectTypeInfo(Type providerType, string objectType, string objectClassName, string idColumn, string timeStampColumn, string guidColumn, string codeNameColumn, string displayNameColumn, string binaryColumn, string siteIDColumn, string parentIDColumn, string parentObjectType)
        {
            ProviderType = providerType;
            ObjectType = objectType;
            ObjectClassName = objectClassName;
            IDColumn = idColumn;
            TimeStampColumn = timeStampColumn;
            GUIDColumn = guidColumn;
            CodeNameColumn = codeNameColumn;
            DisplayNameColumn = displayNameColumn;
            BinaryColumn = binaryColumn;
            SiteIDColumn = siteIDColumn;
            ParentIDColumn = parentIDColumn;
            ParentObjectType = parentObjectType;

            lock (mTypeInfos)
            {
                mTypeInfos[objectType] = this;
            }
        }


        /// <summary>
        /// Returns the type information of the object type, null if no type of that name is loaded.
        /// </summary>
        /// <param name="objectType">Object type</param>
        public static ObjectTypeInfo GetTypeInfo(string objectType)
        {
            lock (mTypeInfos)
            {
                ObjectTypeInfo typeInfo;

                return mTypeInfos.TryGetValue(objectType ?? "", out typeInfo) ? typeInfo : null;
            }
        }



        /// <summary>
        /// Constructor of an object type over the class, table and columns of another type (e.g. a list of its objects with more columns).
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <param name="baseInfo">Type information of the other type</param>
        public ObjectTypeInfo(string objectType, ObjectTypeInfo baseInfo)
            : this(baseInfo.ProviderType, objectType, baseInfo.ObjectClassName, baseInfo.IDColumn, baseInfo.TimeStampColumn, baseInfo.GUIDColumn, baseInfo.CodeNameColumn, baseInfo.DisplayNameColumn, baseInfo.BinaryColumn, baseInfo.SiteIDColumn, baseInfo.ParentIDColumn, baseInfo.ParentObjectType)
        {
        }

        #endregion
    }
}
