using System.Data;

using CMS.DataEngine;

namespace CMS.WorkflowEngine
{
    /// <summary>
    /// Step of a workflow or marketing automation process (table CMS_WorkflowStep).
    /// </summary>
    public class WorkflowStepInfo : AbstractInfo<WorkflowStepInfo>
    {
        private ObjectParameters mStepActionParameters;


        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.workflowstep";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(WorkflowStepInfoProvider), OBJECT_TYPE, "CMS.WorkflowStep", "StepID", null, null, null, "StepDisplayName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Step ID.
        /// </summary>
        public virtual int StepID
        {
            get
            {
                return GetIntegerValue("StepID", 0);
            }
            set
            {
                SetValue("StepID", value);
            }
        }


        /// <summary>
        /// Display name of the step.
        /// </summary>
        public virtual string StepDisplayName
        {
            get
            {
                return GetStringValue("StepDisplayName", "");
            }
            set
            {
                SetValue("StepDisplayName", value);
            }
        }


        /// <summary>
        /// Parameters of the step's action, saved with the step.
        /// </summary>
        public virtual ObjectParameters StepActionParameters
        {
            get
            {
                return mStepActionParameters ?? (mStepActionParameters = new ObjectParameters(GetStringValue("StepActionParameters", "")));
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowStepInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public WorkflowStepInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion

    }
}
