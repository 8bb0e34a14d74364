using CMS.DataEngine;

namespace CMS.WorkflowEngine
{
    /// <summary>
    /// Workflow or marketing automation process (table CMS_Workflow).
    /// </summary>
    public class WorkflowInfo : AbstractInfo<WorkflowInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.workflow";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "CMS.Workflow", "WorkflowID", null, null, null, "WorkflowDisplayName", null, null, null, null);


        /// <summary>
        /// Display name of the workflow.
        /// </summary>
        public virtual string WorkflowDisplayName
        {
            get
            {
                return GetStringValue("WorkflowDisplayName", "");
            }
            set
            {
                SetValue("WorkflowDisplayName", value);
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowInfo()
            : base(TYPEINFO)
        {
        }
    }
}
