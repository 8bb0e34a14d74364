using System.Collections;
using System.Windows.Forms;

using WinInstallerHelper;

namespace WebInstaller
{
    /// <summary>
    /// Base of the wizard steps. MainForm shows a step, calls RunStep, and on Next calls
    /// FinishStep; when that returns true it goes on to NextStep. A step that branches picks its
    /// NextStep from NextSteps, keyed by TargetLocationEnum.
    /// </summary>
    public class AbstractStep : UserControl
    {
        #region "Properties"

        /// <summary>
        /// Installation settings and engine shared by all steps.
        /// </summary>
        public Installer Installer { get; set; }


        /// <summary>
        /// Step shown after this one.
        /// </summary>
        public AbstractStep NextStep { get; set; }


        /// <summary>
        /// Possible next steps of a branching step, keyed by TargetLocationEnum.
        /// </summary>
        public Hashtable NextSteps { get; } = new Hashtable();


        /// <summary>
        /// Title of the step.
        /// </summary>
        public virtual string StepLabel
        {
            get
            {
                return Name;
            }
        }


        /// <summary>
        /// Description of the step, shown under its title.
        /// </summary>
        public virtual string StepDescription
        {
            get
            {
                return "";
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Called when the step is shown; false if it cannot run.
        /// </summary>
        public virtual bool RunStep()
        {
            return true;
        }


        /// <summary>
        /// Called on Next; true to go on to NextStep.
        /// </summary>
        public virtual bool FinishStep()
        {
            return true;
        }


        /// <summary>
        /// Sets the texts of the step's controls; called once before the step is first shown.
        /// </summary>
        public virtual void LoadStrings()
        {
        }


        /// <summary>
        /// Returns the text of the resource key.
        /// </summary>
        public string GetString(string key)
        {
            return ResHelper.GetString(key);
        }


        /// <summary>
        /// Sets the control's text from the key "&lt;step name&gt;.&lt;control name&gt;".
        /// </summary>
        public void GetString(Control control)
        {
            control.Text = ResHelper.GetString(Name + "." + control.Name);
        }

        #endregion
    }
}
