using CMS.DataEngine;

namespace CMS.CustomTables
{
    /// <summary>
    /// Item of a custom table.
    /// </summary>
    public class CustomTableItem : BaseInfo
    {
        /// <summary>
        /// Class name of the custom table.
        /// </summary>
        public string ClassName
        {
            get;
            internal set;
        }


        /// <summary>
        /// Returns a new item of the custom table, of the type registered for the table if there is one.
        /// </summary>
        /// <param name="className">Class name of the custom table</param>
        public static CustomTableItem New(string className)
        {
            var item = CustomTableItemGenerator.NewInstance(className);
            item.ClassName = className;

            return item;
        }
    }
}
