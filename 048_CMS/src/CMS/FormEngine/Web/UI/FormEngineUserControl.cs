using System.Web.UI;

namespace CMS.FormEngine.Web.UI
{
    /// <summary>
    /// Base of the form controls that edit the value of one form field.
    /// </summary>
    public abstract class FormEngineUserControl : UserControl
    {
        /// <summary>
        /// Value the control edits.
        /// </summary>
        public abstract object Value { get; set; }


        /// <summary>
        /// Indicates if the control stops its processing.
        /// </summary>
        public bool StopProcessing { get; set; }
    }
}
