using CMS.DataEngine;

namespace CMS.Helpers
{
    /// <summary>
    /// Custom data of an object, kept in one column of the object.
    /// </summary>
    public class ContainerCustomData
    {
        #region "Properties"

        /// <summary>
        /// Object that keeps the data.
        /// </summary>
        public BaseInfo ParentObject
        {
            get;
        }


        /// <summary>
        /// Column that keeps the data.
        /// </summary>
        public string ColumnName
        {
            get;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentObject">Object that keeps the data</param>
        /// <param name="columnName">Column that keeps the data</param>
        public ContainerCustomData(BaseInfo parentObject, string columnName)
        {
            ParentObject = parentObject;
            ColumnName = columnName;
        }

        #endregion
    }
}
