using CMS.DataEngine;

namespace CMS.WorkflowEngine
{
    /// <summary>
    /// Provides the workflow steps.
    /// </summary>
    public class WorkflowStepInfoProvider : AbstractInfoProvider<WorkflowStepInfo, WorkflowStepInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowStepInfoProvider()
            : base(WorkflowStepInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Inserts or updates the step with its action parameters.
        /// </summary>
        /// <param name="step">Step</param>
        public static void SetWorkflowStepInfo(WorkflowStepInfo step)
        {
            step.SetValue("StepActionParameters", step.StepActionParameters.ToString());
            ProviderObject.SetInfo(step);
        }
    }
}
