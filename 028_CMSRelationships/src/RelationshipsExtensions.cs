using CMS.DataEngine;

namespace CMS.Relationships
{
    /// <summary>
    /// Object query extensions specific for binding objects support.
    /// </summary>
    public static class RelationshipsExtensions
    {
        /// <summary>
        /// Returns query for relationships of objects passed in query.
        /// </summary>
        /// <param name="query">Object query which return other objects (CMS.Site, CMS.Document, etc.)</param>
        /// <param name="relationshipNameId">Specifies the relationship name id, use 0 to select all relationships</param>
        /// <param name="left">Indicates whether the object binds from the left or from the right side, by default left side</param>
        /// <param name="right">Indicates whether the object binds from the left or from the right side, by default left side</param>
        public static ObjectQuery<ObjectRelationshipInfo> GetObjectRelationships(this IObjectQuery query, int relationshipNameId = 0, bool left = true, bool right = true)
        {
            if (!left && !right)
            {
                return null;
            }


            var bindings = ObjectRelationshipInfoProvider.GetRelationships();

            if (relationshipNameId > 0)
            {
                bindings.Where("RelationshipNameID", QueryOperator.Equals, relationshipNameId);
            }

            WhereCondition lwhere = new WhereCondition();

            if (left)
            {
                lwhere.Where("RelationshipLeftObjectType", QueryOperator.Equals, query.ObjectType)
                      .WhereIn("RelationshipLeftObjectID", query);
            }
            if (right)
            {
                if (left)
                {
                    lwhere.Or();
                }
                lwhere.Where("RelationshipRightObjectType", QueryOperator.Equals, query.ObjectType)
                      .WhereIn("RelationshipRightObjectID", query);
            }

            return bindings.Where(lwhere);
        }
    }
}
