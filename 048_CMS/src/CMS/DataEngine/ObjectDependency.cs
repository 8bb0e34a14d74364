namespace CMS.DataEngine
{
    /// <summary>
    /// Dependency of an object type on another object type through a column holding the other object's ID.
    /// </summary>
    public class ObjectDependency
    {
        /// <summary>
        /// Column with the ID of the object depended on.
        /// </summary>
        public string DependencyColumn { get; private set; }


        /// <summary>
        /// Object type depended on.
        /// </summary>
        public string DependencyObjectType { get; private set; }


        /// <summary>
        /// Kind of the dependency.
        /// </summary>
        public ObjectDependencyEnum DependencyType { get; private set; }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dependencyColumn">Column with the ID of the object depended on</param>
        /// <param name="dependencyObjectType">Object type depended on</param>
        /// <param name="dependencyType">Kind of the dependency</param>
        public ObjectDependency(string dependencyColumn, string dependencyObjectType, ObjectDependencyEnum dependencyType)
        {
            DependencyColumn = dependencyColumn;
            DependencyObjectType = dependencyObjectType;
            DependencyType = dependencyType;
        }


        /// <summary>
        /// Constructor of a dependency whose object type is given by another column of the object.
        /// </summary>
        /// <param name="dependencyColumn">Column with the ID of the object depended on</param>
        /// <param name="dependencyObjectType">Object type depended on, null if the type column gives it</param>
        /// <param name="dependencyType">Dependency type</param>
        /// <param name="objectTypeColumn">Column with the object type depended on</param>
        public ObjectDependency(string dependencyColumn, string dependencyObjectType, ObjectDependencyEnum dependencyType, string objectTypeColumn)
            : this(dependencyColumn, dependencyObjectType, dependencyType)
        {
            ObjectTypeColumn = objectTypeColumn;
        }


        /// <summary>
        /// Column with the object type depended on, null if the type is fixed.
        /// </summary>
        public string ObjectTypeColumn { get; private set; }
    }
}
