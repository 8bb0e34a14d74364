using System.Data;

namespace CMS.CMSImportExport
{
    /// <summary>
    /// Settings of an import.
    /// </summary>
    public class ImportSettings
    {
        /// <summary>
        /// Imported data, one table per table of the objects.
        /// </summary>
        public DataSet Data
        {
            get;
            set;
        }
    }
}
