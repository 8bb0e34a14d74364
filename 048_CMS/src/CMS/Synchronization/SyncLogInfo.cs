using System;
using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Log record of a failed synchronization.
    /// </summary>
    public class SyncLogInfo : AbstractInfo<SyncLogInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "staging.synclog";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(SyncLogInfoProvider), OBJECT_TYPE, "Staging.SyncLog", "SyncLogID", null, null, null, null, null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Log record ID.
        /// </summary>
        public virtual int SyncLogID
        {
            get
            {
                return GetIntegerValue("SyncLogID", 0);
            }
            set
            {
                SetValue("SyncLogID", value);
            }
        }

        /// <summary>
        /// ID of the task.
        /// </summary>
        public virtual int SyncLogTaskID
        {
            get
            {
                return GetIntegerValue("SyncLogTaskID", 0);
            }
            set
            {
                SetValue("SyncLogTaskID", value);
            }
        }

        /// <summary>
        /// ID of the server.
        /// </summary>
        public virtual int SyncLogServerID
        {
            get
            {
                return GetIntegerValue("SyncLogServerID", 0);
            }
            set
            {
                SetValue("SyncLogServerID", value);
            }
        }

        /// <summary>
        /// Time of the run.
        /// </summary>
        public virtual DateTime SyncLogTime
        {
            get
            {
                return GetDateTimeValue("SyncLogTime", DateTime.MinValue);
            }
            set
            {
                SetValue("SyncLogTime", value);
            }
        }

        /// <summary>
        /// Error of the run.
        /// </summary>
        public virtual string SyncLogError
        {
            get
            {
                return GetStringValue("SyncLogError", null);
            }
            set
            {
                SetValue("SyncLogError", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SyncLogInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public SyncLogInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
