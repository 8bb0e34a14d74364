using CMS.DataEngine;

namespace CMS.FormEngine
{
    /// <summary>
    /// Category of a form: a heading before the fields that follow it.
    /// </summary>
    public class FormCategoryInfo : IDataDefinitionItem
    {
        /// <summary>
        /// Category name.
        /// </summary>
        public string CategoryName
        {
            get;
            set;
        }
    }
}
