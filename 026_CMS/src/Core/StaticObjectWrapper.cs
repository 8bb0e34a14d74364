namespace CMS.Core
{
    /// <summary>
    /// Static object wrapper class.
    /// </summary>
    /// <typeparam name="ObjectType">Object type</typeparam>
    [System.Obsolete("Type was not intended for public use and will be removed in the next version.")]
    public class StaticObjectWrapper<ObjectType>
        where ObjectType : class, new()
    {
        /// <summary>
        /// Singleton accessor.
        /// </summary>
        public static ObjectType Singleton
        {
            get
            {
                return ObjectFactory<ObjectType>.StaticSingleton();
            }
        }
    }
}
