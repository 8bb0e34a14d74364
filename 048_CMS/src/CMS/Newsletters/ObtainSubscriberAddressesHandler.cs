using CMS.Base;

namespace CMS.Newsletters
{
    /// <summary>
    /// Handler of the collection of a subscriber's addresses.
    /// </summary>
    public class ObtainSubscriberAddressesHandler : SimpleHandler<ObtainSubscriberAddressesHandler, ObtainSubscriberAddressesEventArgs>
    {
    }
}
