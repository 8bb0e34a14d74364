using CMS.Base;

namespace CMS.Newsletters
{
    /// <summary>
    /// Handler of the generation of the e-mail queue items.
    /// </summary>
    public class GenerateQueueItemsHandler : AdvancedHandler<GenerateQueueItemsHandler, GenerateQueueItemsEventArgs>
    {
    }
}
