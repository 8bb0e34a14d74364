using CMS.Base;

namespace CMS.OnlineForms
{
    /// <summary>
    /// Arguments of the events of a form record.
    /// </summary>
    public class BizFormItemEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Form record.
        /// </summary>
        public BizFormItem Item
        {
            get;
            set;
        }
    }
}
