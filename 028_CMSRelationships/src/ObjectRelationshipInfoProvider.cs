using System;
using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Relationships
{
    /// <summary>
    /// Class providing ObjectRelationshipInfo management.
    /// </summary>
    public class ObjectRelationshipInfoProvider : AbstractInfoProvider<ObjectRelationshipInfo, ObjectRelationshipInfoProvider>
    {
        #region "Public methods"

        /// <summary>
        /// Gets the ObjectRelationshipInfo structure for the specified paramaters
        /// Supports automatic caching (if cache minutes are set).
        /// </summary>
        /// <param name="leftObjectId">RelationshipLeftObjectID</param>
        /// <param name="leftObjectType">RelationshipLeftObjectType</param>
        /// <param name="rightObjectId">RelationshipRightObjectID</param>
        /// <param name="rightObjectType">RelationshipRightObjectType</param>
        /// <param name="relationshipNameId">RelationshipNameID</param>
        public static ObjectRelationshipInfo GetObjectRelationshipInfo(int leftObjectId, string leftObjectType, int rightObjectId, string rightObjectType, int relationshipNameId)
        {
            return ProviderObject.GetObjectRelationshipInfoInternal(leftObjectId, leftObjectType, rightObjectId, rightObjectType, relationshipNameId);
        }


        /// <summary>
        /// Saves information about an object relationship.
        /// </summary>
        /// <param name="objectRelationship">Object relationship info</param>
        public static void SetObjectRelationshipInfo(ObjectRelationshipInfo objectRelationship)
        {
            ProviderObject.SetObjectRelationshipInfoInternal(objectRelationship);
        }


        /// <summary>
        /// Removes a relationship with an specified ID.
        /// </summary>
        /// <param name="infoObj">Info of the relationship to remove</param>
        /// <remarks>Supports skip deleted items recycle bin</remarks>
        public static void DeleteRelationship(ObjectRelationshipInfo infoObj)
        {
            ProviderObject.DeleteRelationshipInternal(infoObj);
        }


        /// <summary>
        /// Removes a relationship with an specified ID.
        /// </summary>
        /// <param name="leftObjectId">RelationshipLeftObjectID</param>
        /// <param name="leftObjectType">RelationshipLeftObjectType</param>
        /// <param name="rightObjectId">RelationshipRightObjectID</param>
        /// <param name="rightObjectType">RelationshipRightObjectType</param>
        /// <param name="relationshipNameId">RelationshipNameID</param>
        public static void RemoveRelationship(int leftObjectId, string leftObjectType, int rightObjectId, string rightObjectType, int relationshipNameId)
        {
            // Load the binding info
            ObjectRelationshipInfo bi = GetObjectRelationshipInfo(leftObjectId, leftObjectType, rightObjectId, rightObjectType, relationshipNameId);

            // Remove the binding
            DeleteRelationship(bi);
        }


        /// <summary>
        /// Returns query for all relationships.
        /// </summary>
        public static ObjectQuery<ObjectRelationshipInfo> GetRelationships()
        {
            return ProviderObject.GetRelationshipsInternal();
        }


        /// <summary>
        /// Returns all the relationships which conform to the specified where condition.
        /// </summary>
        /// <param name="where">A System.String containing the text of the WHERE SQL clause.</param>
        /// <param name="orderBy">A System.String containing the text of the ORDER BY SQL clause.</param>
        /// <param name="topN">Number of records Top N that should be returned.</param>
        /// <param name="columns">A System.String containing the text of the SELECT SQL clause. Columns should be separated with commas.</param>
        public static ObjectQuery<ObjectRelationshipInfo> GetRelationships(string where, string orderBy = null, int topN = -1, string columns = null)
        {
            return GetRelationships().Where(where).OrderBy(orderBy).TopN(topN).Columns(columns);
        }


        /// <summary>
        /// Returns all the relationships with the specified object.
        /// </summary>
        /// <param name="objectId">Binded object ID</param>
        /// <param name="objectType">Type of the selected object</param>
        /// <param name="relationshipNameId">Specifies the relationship name id, use 0 to select all relationships</param>
        /// <param name="left">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="right">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="relatedObjectType">Type of the objects which should be related, selected object type remains unchanged</param>
        public static ObjectQuery<ObjectRelationshipInfo> GetRelationships(int objectId, string objectType, int relationshipNameId = 0, bool left = true, bool right = true, string relatedObjectType = null)
        {
            if (!left && !right)
            {
                return null;
            }

            return GetRelationships().Where(GetWhereCondition(objectId, objectType, relationshipNameId, left, right, relatedObjectType));
        }


        /// <summary>
        /// Removes all relationships for the given binded object. 
        /// </summary>
        /// <param name="objectId">Object ID</param>
        /// <param name="objectType">Object type</param>
        /// <param name="left">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="right">Indicates whether the object binds from the left or from the right side, by default left side</param>
        public static void RemoveRelationships(int objectId, string objectType, bool left, bool right)
        {
            ProviderObject.RemoveRelationshipsInternal(objectId, objectType, left, right);
        }


        /// <summary>
        /// Updates and translates the relationship bindings
        /// </summary>
        /// <param name="objectId">Object id</param>
        /// <param name="objectType">Object type</param>
        /// <param name="relationshipsDT">Data table with relationship bindings</param>
        /// <param name="th">Initialized translation helper to translate the bindings</param>
        /// <param name="logSynchronization">If true, the creation of synchronization task is logged</param>
        public static void UpdateRelationships(int objectId, string objectType, DataTable relationshipsDT, TranslationHelper th, bool logSynchronization = true)
        {
            ProviderObject.UpdateRelationshipsInternal(objectId, objectType, relationshipsDT, th, logSynchronization);
        }


        /// <summary>
        /// Checks if given relationship already exists.
        /// </summary>
        /// <param name="leftObjectId">RelationshipLeftObjectID</param>
        /// <param name="leftObjectType">RelationshipLeftObjectType</param>
        /// <param name="rightObjectId">RelationshipRightObjectID</param>
        /// <param name="rightObjectType">RelationshipRightObjectType</param>
        /// <param name="relationshipNameId">RelationshipNameID</param>
        public static bool RelationshipExists(int leftObjectId, string leftObjectType, int rightObjectId, string rightObjectType, int relationshipNameId)
        {
            return GetObjectRelationshipInfo(leftObjectId, leftObjectType, rightObjectId, rightObjectType, relationshipNameId) != null;
        }


        /// <summary>
        /// Adds given relationship to database.
        /// </summary>
        /// <param name="leftObjectId">RelationshipLeftObjectID</param>
        /// <param name="leftObjectType">RelationshipLeftObjectType</param>
        /// <param name="rightObjectId">RelationshipRightObjectID</param>
        /// <param name="rightObjectType">RelationshipRightObjectType</param>
        /// <param name="relationshipNameId">RelationshipNameID</param>
        public static void AddRelationship(int leftObjectId, string leftObjectType, int rightObjectId, string rightObjectType, int relationshipNameId)
        {
            // Create new binding
            ObjectRelationshipInfo rel = new ObjectRelationshipInfo
            {
                RelationshipLeftObjectID = leftObjectId,
                RelationshipLeftObjectType = leftObjectType,
                RelationshipNameID = relationshipNameId,
                RelationshipRightObjectID = rightObjectId,
                RelationshipRightObjectType = rightObjectType,
            };

            SetObjectRelationshipInfo(rel);
        }


        /// <summary>
        /// Gets the Where condition for the relationships filtering.
        /// </summary>
        /// <param name="objectId">Object ID to load relationships for</param>
        /// <param name="objectType">Type of the object</param>
        /// <param name="relationshipNameId">Specifies the relationship name id, use 0 to select all relationships</param>
        /// <param name="left">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="right">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="relatedObjectType">Type of the objects which should be related, selected object type remains unchanged</param>
        public static string GetWhereCondition(int objectId, string objectType, int relationshipNameId, bool left, bool right, string relatedObjectType = null)
        {
            return ProviderObject.GetWhereConditionInternal(objectId, objectType, relationshipNameId, left, right, relatedObjectType);
        }

        #endregion


        #region "Internal methods"

        /// <summary>
        /// Gets the ObjectRelationshipInfo structure for the specified paramaters
        /// Supports automatic caching (if cache minutes are set).
        /// </summary>
        /// <param name="leftObjectId">RelationshipLeftObjectID</param>
        /// <param name="leftObjectType">RelationshipLeftObjectType</param>
        /// <param name="rightObjectId">RelationshipRightObjectID</param>
        /// <param name="rightObjectType">RelationshipRightObjectType</param>
        /// <param name="relationshipNameId">RelationshipNameID</param>
        protected virtual ObjectRelationshipInfo GetObjectRelationshipInfoInternal(int leftObjectId, string leftObjectType, int rightObjectId, string rightObjectType, int relationshipNameId)
        {
            var where = new WhereCondition()
                .WhereEquals("RelationshipLeftObjectID", leftObjectId)
                .WhereEquals("RelationshipLeftObjectType", leftObjectType)
                .WhereEquals("RelationshipRightObjectID", rightObjectId)
                .WhereEquals("RelationshipRightObjectType", rightObjectType)
                .WhereEquals("RelationshipNameID", relationshipNameId);

            return GetInfo(where);
        }


        /// <summary>
        /// Saves information about an object relationship.
        /// </summary>
        /// <param name="objectRelationship">Object relationship info</param>
        protected virtual void SetObjectRelationshipInfoInternal(ObjectRelationshipInfo objectRelationship)
        {
            // Throw error if object undefined.
            if (objectRelationship == null)
            {
                throw new Exception("[ObjectRelationshipInfoProvider.SetObjectRelationshipInfo]: No ObjectRelationshipInfo object set.");
            }

            // Check the required fields.
            if ((objectRelationship.RelationshipLeftObjectID <= 0)
                || (objectRelationship.RelationshipRightObjectID <= 0)
                || (objectRelationship.RelationshipNameID <= 0)
                || DataHelper.IsEmpty(objectRelationship.RelationshipLeftObjectType) 
                || DataHelper.IsEmpty(objectRelationship.RelationshipRightObjectType))
            {
                throw new Exception("[ObjectRelationshipInfoProvider.SetObjectRelationshipInfo]: Missing relationship data.");
            }

            SetInfo(objectRelationship);
        }


        /// <summary>
        /// Removes a relationship with an specified ID.
        /// </summary>
        /// <param name="infoObj">Info of the relationship to remove</param>
        /// <remarks>Supports skip deleted items recycle bin</remarks>
        protected virtual void DeleteRelationshipInternal(ObjectRelationshipInfo infoObj)
        {
            DeleteInfo(infoObj);
        }


        /// <summary>
        /// Returns query for all relationships.
        /// </summary>
        protected virtual ObjectQuery<ObjectRelationshipInfo> GetRelationshipsInternal()
        {
            return GetObjectQuery(true);
        }


        /// <summary>
        /// Removes all relationships for the given binded object. 
        /// </summary>
        /// <param name="objectId">Object ID</param>
        /// <param name="objectType">Object type</param>
        /// <param name="left">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="right">Indicates whether the object binds from the left or from the right side, by default left side</param>
        protected virtual void RemoveRelationshipsInternal(int objectId, string objectType, bool left, bool right)
        {
            if (!left && !right)
            {
                return;
            }

            DeleteData(GetWhereCondition(objectId, objectType, 0, left, right, null));
        }


        /// <summary>
        /// Updates and translates the relationship bindings
        /// </summary>
        /// <param name="objectId">Object id</param>
        /// <param name="objectType">Object type</param>
        /// <param name="relationshipsDT">Data table with relationship bindings</param>
        /// <param name="th">Initialized translation helper to translate the bindings</param>
        /// <param name="logSynchronization">If true, the creation of synchronization task is logged</param>
        protected virtual void UpdateRelationshipsInternal(int objectId, string objectType, DataTable relationshipsDT, TranslationHelper th, bool logSynchronization = true)
        {
            if (DataHelper.DataSourceIsEmpty(relationshipsDT))
            {
                return;
            }

            var safeType = SqlHelper.EscapeQuotes(objectType);
            string filter = "(RelationshipLeftObjectID = " + objectId +
                               " AND RelationshipLeftObjectType = '" + safeType + "') OR (RelationshipRightObjectID = " + objectId +
                               " AND RelationshipRightObjectType = '" + safeType + "')";
            DataRow[] rows = relationshipsDT.Select(filter);
            if (rows.Length > 0)
            {
                // First delete old bindings
                RemoveRelationships(objectId, objectType, true, true);

                foreach (DataRow dr in rows)
                {
                    // Create new binding info object
                    ObjectRelationshipInfo bi = new ObjectRelationshipInfo(dr);

                    // If the binding insert is supposed to be skipped, ignore the obejct synchronization
                    if (!logSynchronization)
                    {
                        bi.Generalized.LogSynchronization = SynchronizationTypeEnum.None;
                    }

                    // Translate all the columns
                    if (th.TranslateColumn(bi, "RelationshipLeftObjectID", bi.RelationshipLeftObjectType, -1, false, true)
                        && th.TranslateColumn(bi, "RelationshipRightObjectID", bi.RelationshipRightObjectType, -1, false, true)
                        && th.TranslateColumn(bi, "RelationShipNameID", "cms.relationshipname", -1, false, true))
                    {
                        SetObjectRelationshipInfo(bi);
                    }
                }
            }
        }


        /// <summary>
        /// Gets the Where condition for the relationships filtering.
        /// </summary>
        /// <param name="objectId">Object ID to load relationships for</param>
        /// <param name="objectType">Type of the object</param>
        /// <param name="relationshipNameId">Specifies the relationship name id, use 0 to select all relationships</param>
        /// <param name="left">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="right">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="relatedObjectType">Type of the objects which should be related, selected object type remains unchanged</param>
        protected virtual string GetWhereConditionInternal(int objectId, string objectType, int relationshipNameId, bool left, bool right, string relatedObjectType = null)
        {
            WhereCondition leftWhere = null;
            WhereCondition rightWhere = null;

            if (left)
            {
                leftWhere = new WhereCondition()
                    .WhereEquals("RelationshipLeftObjectID", objectId)
                    .WhereEquals("RelationshipLeftObjectType", objectType);

                if (!String.IsNullOrEmpty(relatedObjectType))
                {
                    leftWhere.WhereEquals("RelationshipRightObjectType", relatedObjectType);
                }
            }

            if (right)
            {
                rightWhere = new WhereCondition()
                    .WhereEquals("RelationshipRightObjectID", objectId)
                    .WhereEquals("RelationshipRightObjectType", objectType);

                if (!String.IsNullOrEmpty(relatedObjectType))
                {
                    rightWhere.WhereEquals("RelationshipLeftObjectType", relatedObjectType);
                }
            }

            // Create the where query
            WhereCondition where = new WhereCondition()
                .Where(leftWhere)
                .Or()
                .Where(rightWhere);

            if (relationshipNameId > 0)
            {
                where.WhereEquals("RelationshipNameID", relationshipNameId);
            }

            return where.ToString(true);
        }

        #endregion
    }
}
