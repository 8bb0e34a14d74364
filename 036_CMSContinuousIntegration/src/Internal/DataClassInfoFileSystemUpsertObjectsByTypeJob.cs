using CMS.DataEngine;

namespace CMS.ContinuousIntegration.Internal
{
    /// <summary>
    /// Upserts <see cref="DataClassInfo"/> objects from the <see cref="FileSystemRepository"/>.
    /// </summary>
    internal class DataClassInfoFileSystemUpsertObjectsByTypeJob : FileSystemUpsertObjectsByTypeJob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataClassInfoFileSystemUpsertObjectsByTypeJob"/> class with the specified configuration.
        /// </summary>
        /// <param name="configuration">Configuration of the <see cref="FileSystemOperatorJob"/></param>
        public DataClassInfoFileSystemUpsertObjectsByTypeJob(FileSystemRepositoryConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Sets the passed <see cref="DataClassInfo"/> as the actually upserted object.
        /// Ensures that the database structure has been created before the object is being saved.
        /// </summary>
        /// <param name="baseInfo"></param>
        protected override void SetChangedObject(BaseInfo baseInfo)
        {
            var dataClassInfo = baseInfo as DataClassInfo;
            // Only a data class that has a form definition has table structure to create; other
            // objects, and classes whose ClassFormDefinition is null or empty, go straight to the
            // base call.
            if ((dataClassInfo != null) && !string.IsNullOrEmpty(dataClassInfo.ClassFormDefinition))
            {
                // Runs before the base call so the class's database table exists before the
                // restored object is saved.
                DataClassInfoProvider.EnsureDatabaseStructure(dataClassInfo, false);
            }

            // Always reached, including for objects that are not data classes.
            base.SetChangedObject(baseInfo);
        }
    }
}
