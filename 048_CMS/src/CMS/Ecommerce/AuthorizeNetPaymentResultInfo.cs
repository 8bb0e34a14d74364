using System.Xml.Linq;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Result of a payment through Authorize.Net, with its authorization code.
    /// </summary>
    public class AuthorizeNetPaymentResultInfo : PaymentResultInfo
    {
        /// <summary>
        /// Authorization code of the payment.
        /// </summary>
        public string AuthorizationCode { get; set; }


        /// <summary>
        /// Returns the result as XML, as the order keeps it, with the authorization code.
        /// </summary>
        public override XElement GetPaymentResultXml()
        {
            var xml = base.GetPaymentResultXml();
            xml.Add(new XElement("authorizationcode", AuthorizationCode));

            return xml;
        }
    }
}
