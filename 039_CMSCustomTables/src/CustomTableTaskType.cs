using System;

namespace CMS.CustomTables
{
    /// <summary>
    /// Represents custom table task type code names.
    /// </summary>
    public class CustomTableTaskType
    {
        /// <summary>
        /// Type of tasks that clear data class infos of custom tables.
        /// </summary>
        public const string ClearCustomTableTypeInfos = "CLEARCUSTOMTABLETYPEINFOS";


        /// <summary>
        /// Type of tasks that invalidate single data class info object of custom table.
        /// </summary>
        public const string InvalidateCustomTableTypeInfo = "INVALIDATECUSTOMTABLETYPEINFO";
    }
}
