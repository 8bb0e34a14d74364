using System;

using CMS.Base;

namespace CMS.DataEngine
{
    /// <summary>
    /// Provides an object model of the object relationships when enumerated in a ForEach loop. The object relationships are enumerated in the order in which they were added.
    /// </summary>
    public class ObjectRelationshipsCollection : FilteredInfoObjectCollection
    {
        /// <summary>
        /// Initializes a new instance of collection for specific object of relationship.
        /// </summary>
        /// <param name="parent">The object of the parent</param>
        public ObjectRelationshipsCollection(BaseInfo parent)
            : base("cms.objectrelationship")
        {
            // A null parent throws here. The generalized object is used so that any info type
            // works as the parent.
            ChangeParent(null, parent.Generalized);

            // Built lazily, so the parent's current ID is read each time. The ID and object type
            // must both match on the same side (left or right); AND binds tighter than OR, so no
            // extra brackets are needed.
            DynamicWhereCondition = () => String.Format("RelationshipLeftObjectID = {0} AND RelationshipLeftObjectType = '{1}' OR RelationshipRightObjectID = {0} AND RelationshipRightObjectType = '{1}'",
                                                       parent.Generalized.ObjectID,
                                                       SqlHelper.EscapeQuotes(parent.TypeInfo.ObjectType));
        }


        /// <summary>
        /// Returns the WHERE condition by the relationship name.
        /// </summary>
        /// <param name="filterName">The name of the relationship</param>
        protected override WhereCondition GetWhereCondition(string filterName)
        {
            // An unknown relationship name gives an ID of 0 or less, which returns null instead of
            // a filter matching nothing.
            int relationshipNameId = BaseAbstractInfoProvider.GetId("cms.relationshipname", filterName);
            if (relationshipNameId > 0)
            {
                return new WhereCondition().WhereEquals("RelationshipNameID", relationshipNameId);
            }

            return null;
        }
    }
}
