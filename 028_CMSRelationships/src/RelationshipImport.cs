using CMS.CMSImportExport;

namespace CMS.Relationships
{
    /// <summary>
    /// Provides settings and actions for relationships binding import.
    /// </summary>
    public static class RelationshipImport
    {
        /// <summary>
        /// Initializes the relationship import/export.
        /// </summary>
        public static void Init()
        {
            ImportExportEvents.ImportBindings.After += ImportBindings_After;
        }


        private static void ImportBindings_After(object sender, ImportEventArgs e)
        {
            var generalized = e.Object.Generalized;
            var th = e.TranslationHelper;
            var data = e.Parameters.Data;

            // Support for import of inline relationships bindings
            if (generalized.TypeInfo.HasObjectRelationships)
            {
                var relationshipsDT = data.Tables["CMS_ObjectRelationship"];
                ObjectRelationshipInfoProvider.UpdateRelationships(generalized.ObjectID, generalized.TypeInfo.ObjectType, relationshipsDT, th, false);
            }
        }
    }
}
