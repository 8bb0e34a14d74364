namespace CMS
{
    using CMS.Core;

    /// <summary>
    /// Generic factory class.
    /// </summary>
    [System.Obsolete("Type was not intended for public use and will be removed in the next version.")]
    public class New
    {
        /// <summary>
        /// Singleton instance of the class.
        /// </summary>
        public static New InstanceOf
        {
            get
            {
                return ObjectFactory<New>.StaticSingleton();
            }
        }


        /// <summary>
        /// Creates new object of the given type.
        /// </summary>
        /// <typeparam name="ObjectType">Type of the created object</typeparam>
        public static ObjectType Instance<ObjectType>()
        {
            return ObjectFactory<ObjectType>.New();
        }
    }
}
