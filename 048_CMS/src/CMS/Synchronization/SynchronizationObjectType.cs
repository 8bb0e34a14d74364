using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Creates the objects of the synchronization module.
    /// </summary>
    public static class SynchronizationObjectType
    {
        /// <summary>
        /// Returns the object of the type loaded from the data row, null for a type of another module.
        /// </summary>
        /// <param name="objectRow">Data row with the object</param>
        /// <param name="objectType">Object type</param>
        public static BaseInfo GetObject(DataRow objectRow, string objectType)
        {
            switch ((objectType ?? "").ToLowerInvariant())
            {
                case StagingTaskInfo.OBJECT_TYPE:
                    return new StagingTaskInfo(objectRow);

                case ServerInfo.OBJECT_TYPE:
                    return new ServerInfo(objectRow);

                case SynchronizationInfo.OBJECT_TYPE:
                    return new SynchronizationInfo(objectRow);

                case SyncLogInfo.OBJECT_TYPE:
                    return new SyncLogInfo(objectRow);
            }

            return null;
        }
    }
}
