using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Object versioning methods of the synchronization.
    /// </summary>
    public static class SynchronizationHelper
    {
        /// <summary>
        /// Deletes the version history of the object.
        /// </summary>
        /// <param name="infoObj">Object</param>
        public static void RemoveObjectVersions(BaseInfo infoObj)
        {
            var parameters = new QueryDataParameters { { "@ObjectType", infoObj.TypeInfo.ObjectType }, { "@ObjectID", infoObj.ObjectID } };

            ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_ObjectVersionHistory WHERE VersionObjectType = @ObjectType AND VersionObjectID = @ObjectID", parameters);
        }
    }
}
