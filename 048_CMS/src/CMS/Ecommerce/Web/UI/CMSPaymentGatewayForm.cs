using System.Web.UI;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Base form of the data a payment gateway needs from the customer.
    /// </summary>
    public class CMSPaymentGatewayForm : UserControl
    {
    }
}
