using CMS.Base;

namespace CMS.OnlineForms
{
    /// <summary>
    /// Handler of the events of a form record.
    /// </summary>
    public class BizFormItemHandler : AdvancedHandler<BizFormItemHandler, BizFormItemEventArgs>
    {
        /// <summary>
        /// Starts the event.
        /// </summary>
        /// <param name="item">Form record</param>
        public BizFormItemHandler StartEvent(BizFormItem item)
        {
            return StartEvent(new BizFormItemEventArgs { Item = item }, true);
        }
    }
}
