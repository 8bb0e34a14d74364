using CMS.Base;
using CMS.DataEngine;

namespace CMS.CMSImportExport
{
    /// <summary>
    /// Arguments of an import event.
    /// </summary>
    public class ImportEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Imported object.
        /// </summary>
        public BaseInfo Object
        {
            get;
            set;
        }


        /// <summary>
        /// Translation of the IDs in the imported data to the IDs of the target database.
        /// </summary>
        public TranslationHelper TranslationHelper
        {
            get;
            set;
        }


        /// <summary>
        /// Settings of the import.
        /// </summary>
        public ImportSettings Parameters
        {
            get;
            set;
        }
    }
}
