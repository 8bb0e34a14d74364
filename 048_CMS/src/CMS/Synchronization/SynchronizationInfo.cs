using System;
using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Staging task waiting for a target server.
    /// </summary>
    public class SynchronizationInfo : AbstractInfo<SynchronizationInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "staging.synchronization";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(SynchronizationInfoProvider), OBJECT_TYPE, "Staging.Synchronization", "SynchronizationID", null, null, null, null, null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Synchronization ID.
        /// </summary>
        public virtual int SynchronizationID
        {
            get
            {
                return GetIntegerValue("SynchronizationID", 0);
            }
            set
            {
                SetValue("SynchronizationID", value);
            }
        }

        /// <summary>
        /// ID of the task.
        /// </summary>
        public virtual int SynchronizationTaskID
        {
            get
            {
                return GetIntegerValue("SynchronizationTaskID", 0);
            }
            set
            {
                SetValue("SynchronizationTaskID", value);
            }
        }

        /// <summary>
        /// ID of the server the task waits for.
        /// </summary>
        public virtual int SynchronizationServerID
        {
            get
            {
                return GetIntegerValue("SynchronizationServerID", 0);
            }
            set
            {
                SetValue("SynchronizationServerID", value);
            }
        }

        /// <summary>
        /// Time of the last run.
        /// </summary>
        public virtual DateTime SynchronizationLastRun
        {
            get
            {
                return GetDateTimeValue("SynchronizationLastRun", DateTime.MinValue);
            }
            set
            {
                SetValue("SynchronizationLastRun", value);
            }
        }

        /// <summary>
        /// Error of the last run.
        /// </summary>
        public virtual string SynchronizationErrorMessage
        {
            get
            {
                return GetStringValue("SynchronizationErrorMessage", null);
            }
            set
            {
                SetValue("SynchronizationErrorMessage", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SynchronizationInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public SynchronizationInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
