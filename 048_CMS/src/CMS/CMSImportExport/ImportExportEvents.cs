namespace CMS.CMSImportExport
{
    /// <summary>
    /// Events of the import and export of objects.
    /// </summary>
    public static class ImportExportEvents
    {
        /// <summary>
        /// Raised when the bindings of an imported object are imported.
        /// </summary>
        public static ImportEventHandler ImportBindings = new ImportEventHandler();
    }
}
