using System;
using System.Data;

using CMS.Base;
using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Relationships
{
    /// <summary>
    /// Data container class for <see cref="ObjectRelationshipInfo"/>.
    /// </summary>
    public class ObjectRelationshipInfo : AbstractInfo<ObjectRelationshipInfo>
    {
        #region "Constants and variables"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.objectrelationship";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(ObjectRelationshipInfoProvider), OBJECT_TYPE, "CMS.ObjectRelationship", "RelationshipID", null, null, null, null, null, null, null, null)
        {
            DependsOn = new []
            {
                new ObjectDependency("RelationshipNameID", "cms.relationshipname", ObjectDependencyEnum.Binding),
                new ObjectDependency("RelationshipLeftObjectID", null, ObjectDependencyEnum.Binding, "RelationshipLeftObjectType"),
                new ObjectDependency("RelationshipRightObjectID", null, ObjectDependencyEnum.Binding, "RelationshipRightObjectType"),
            },
            AllowDataExport = true,
            DefaultOrderBy = "RelationshipNameID",
            IsBinding = true
        };

        #endregion


        #region "Variables"

        /// <summary>
        /// Data container which represents custom data stored using DB column.
        /// </summary>
        protected ContainerCustomData mCustomData;

        #endregion


        #region "Properties"

        /// <summary>
        /// Relationship left object ID.
        /// </summary>
        [DatabaseField]
        public virtual int RelationshipLeftObjectID
        {
            get
            {
                return GetIntegerValue("RelationshipLeftObjectID", 0);
            }
            set
            {
                SetValue("RelationshipLeftObjectID", value);
            }
        }


        /// <summary>
        /// Relationship left object type.
        /// </summary>
        [DatabaseField]
        public virtual string RelationshipLeftObjectType
        {
            get
            {
                return GetStringValue("RelationshipLeftObjectType", "");
            }
            set
            {
                SetValue("RelationshipLeftObjectType", value);
            }
        }


        /// <summary>
        /// Relationship name ID.
        /// </summary>
        [DatabaseField]
        public virtual int RelationshipNameID
        {
            get
            {
                return GetIntegerValue("RelationshipNameID", 0);
            }
            set
            {
                SetValue("RelationshipNameID", value);
            }
        }


        /// <summary>
        /// Relationship right object ID.
        /// </summary>
        [DatabaseField]
        public virtual int RelationshipRightObjectID
        {
            get
            {
                return GetIntegerValue("RelationshipRightObjectID", 0);
            }
            set
            {
                SetValue("RelationshipRightObjectID", value);
            }
        }


        /// <summary>
        /// Relationship right object type.
        /// </summary>
        [DatabaseField]
        public virtual string RelationshipRightObjectType
        {
            get
            {
                return GetStringValue("RelationshipRightObjectType", "");
            }
            set
            {
                SetValue("RelationshipRightObjectType", value);
            }
        }


        /// <summary>
        /// Object custom fields.
        /// </summary>
        public ContainerCustomData RelationshipCustomData
        {
            get
            {
                return mCustomData ?? (mCustomData = new ContainerCustomData(this, "RelationshipCustomData"));
            }
        }

        #endregion


        #region "Type-specific methods"

        /// <summary>
        /// Deletes the object using appropriate provider.
        /// </summary>
        protected override void DeleteObject()
        {
            ObjectRelationshipInfoProvider.DeleteRelationship(this);
        }
        

        /// <summary>
        /// Updates the object using appropriate provider.
        /// </summary>
        protected override void SetObject()
        {
            ObjectRelationshipInfoProvider.SetObjectRelationshipInfo(this);
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates an empty instance of the <see cref="ObjectRelationshipInfo"/> class.
        /// </summary>
        public ObjectRelationshipInfo()
            : base(TYPEINFO) 
        {
        }


        /// <summary>
        /// Creates an instance of the <see cref="ObjectRelationshipInfo"/> class from the given <see cref="DataRow"/>.
        /// </summary>
        /// <param name="dr">DataRow with the object data</param>
        public ObjectRelationshipInfo(DataRow dr)
            : base(TYPEINFO, dr) 
        {
        }

        #endregion
    }
}
