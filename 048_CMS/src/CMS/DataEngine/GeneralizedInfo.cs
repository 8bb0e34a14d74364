namespace CMS.DataEngine
{
    /// <summary>
    /// Type-independent access to an info object.
    /// </summary>
    public class GeneralizedInfo
    {
        #region "Variables"

        private readonly BaseInfo mInfo;

        #endregion


        #region "Properties"

        /// <summary>
        /// ID of the object.
        /// </summary>
        public int ObjectID
        {
            get
            {
                return mInfo.ObjectID;
            }
        }


        /// <summary>
        /// How saving the object is logged for staging; the type's setting by default.
        /// </summary>
        public SynchronizationTypeEnum LogSynchronization
        {
            get;
            set;
        }


        /// <summary>
        /// Type information of the object.
        /// </summary>
        public ObjectTypeInfo TypeInfo
        {
            get
            {
                return mInfo.TypeInfo;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Info object</param>
        public GeneralizedInfo(BaseInfo info)
        {
            mInfo = info;
            LogSynchronization = info.TypeInfo.LogSynchronization;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the key of the object within its type: the code name where the type has one, else the ID.
        /// </summary>
        public string GetObjectKey()
        {
            var codeName = (TypeInfo.CodeNameColumn != null) ? mInfo.GetValue(TypeInfo.CodeNameColumn) : null;

            return (codeName ?? ObjectID).ToString();
        }

        #endregion
    }
}
