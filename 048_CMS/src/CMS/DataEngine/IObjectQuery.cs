namespace CMS.DataEngine
{
    /// <summary>
    /// Query that selects the objects of one type.
    /// </summary>
    public interface IObjectQuery
    {
        /// <summary>
        /// Object type of the selected objects.
        /// </summary>
        string ObjectType
        {
            get;
        }


        /// <summary>
        /// Type information of the selected objects.
        /// </summary>
        ObjectTypeInfo TypeInfo
        {
            get;
        }


        /// <summary>
        /// Where condition of the query.
        /// </summary>
        WhereCondition WhereCondition
        {
            get;
        }
    }
}
