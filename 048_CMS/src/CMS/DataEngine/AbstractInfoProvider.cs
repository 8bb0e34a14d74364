namespace CMS.DataEngine
{
    /// <summary>
    /// Base class of the providers of the info objects of one type.
    /// </summary>
    /// <typeparam name="TInfo">Info type</typeparam>
    /// <typeparam name="TProvider">Provider type</typeparam>
    public abstract class AbstractInfoProvider<TInfo, TProvider>
        where TInfo : AbstractInfo<TInfo>, new()
        where TProvider : AbstractInfoProvider<TInfo, TProvider>, new()
    {
        #region "Variables"

        private static TProvider mProviderObject;

        #endregion


        #region "Properties"

        /// <summary>
        /// Provider instance.
        /// </summary>
        public static TProvider ProviderObject
        {
            get
            {
                return mProviderObject ?? (mProviderObject = new TProvider());
            }
        }


        /// <summary>
        /// Type information of the provided objects.
        /// </summary>
        public ObjectTypeInfo TypeInfo
        {
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="typeInfo">Type information of the provided objects</param>
        protected AbstractInfoProvider(ObjectTypeInfo typeInfo)
        {
            TypeInfo = typeInfo;
        }


        /// <summary>
        /// Constructor of the provider of the info type's own type information.
        /// </summary>
        protected AbstractInfoProvider()
            : this(new TInfo().TypeInfo)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the query selecting the objects.
        /// </summary>
        public virtual ObjectQuery<TInfo> GetObjectQuery()
        {
            return GetObjectQueryInternal();
        }


        /// <summary>
        /// Returns the query selecting the objects; by default from the table of the type.
        /// </summary>
        protected virtual ObjectQuery<TInfo> GetObjectQueryInternal()
        {
            return new ObjectQuery<TInfo>(TypeInfo);
        }


        /// <summary>
        /// Returns the query selecting the objects, ordered by the default order of the type if <paramref name="applyDefaultOrder"/> is true.
        /// </summary>
        /// <param name="applyDefaultOrder">If true, the default order of the type is applied</param>
        public ObjectQuery<TInfo> GetObjectQuery(bool applyDefaultOrder)
        {
            var query = GetObjectQuery();

            return applyDefaultOrder ? query.OrderBy(TypeInfo.DefaultOrderBy) : query;
        }


        /// <summary>
        /// Returns the first object that matches the where condition, null if there is none.
        /// </summary>
        /// <param name="where">Where condition</param>
        protected TInfo GetInfo(WhereCondition where)
        {
            return GetObjectQuery().Where(where).TopN(1).FirstObject;
        }


        /// <summary>
        /// Returns the object with the ID, null if there is none.
        /// </summary>
        /// <param name="id">Object ID</param>
        public virtual TInfo GetInfoById(int id)
        {
            return (id > 0) ? GetObjectQuery().WhereEquals(TypeInfo.IDColumn, id).TopN(1).FirstObject : null;
        }


        /// <summary>
        /// Returns the object with the code name, null if there is none.
        /// </summary>
        /// <param name="codeName">Code name</param>
        public virtual TInfo GetInfoByCodeName(string codeName)
        {
            return GetObjectQuery().WhereEquals(TypeInfo.CodeNameColumn, codeName).TopN(1).FirstObject;
        }


        /// <summary>
        /// Inserts or updates the object.
        /// </summary>
        /// <param name="info">Object</param>
        public virtual void SetInfo(TInfo info)
        {
            info.SetObject();
        }


        /// <summary>
        /// Deletes the object.
        /// </summary>
        /// <param name="info">Object (can be null)</param>
        public virtual void DeleteInfo(TInfo info)
        {
            info?.Delete();
        }


        /// <summary>
        /// Deletes the objects that match the where condition (all objects for an empty condition).
        /// </summary>
        /// <param name="where">Where condition</param>
        protected void DeleteData(string where)
        {
            ConnectionHelper.ExecuteNonQuery("DELETE FROM " + BaseInfo.Identifier(TypeInfo.TableName) + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where), null);
        }

        #endregion
    }
}
