using System.Xml.Linq;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Result of a payment through a payment gateway.
    /// </summary>
    public class PaymentResultInfo
    {
        /// <summary>
        /// Indicates if the payment is completed.
        /// </summary>
        public bool PaymentIsCompleted { get; set; }


        /// <summary>
        /// Display name of the payment status.
        /// </summary>
        public string PaymentStatusName { get; set; }


        /// <summary>
        /// Value of the payment status, e.g. "completed" or "failed".
        /// </summary>
        public string PaymentStatusValue { get; set; }


        /// <summary>
        /// Description of the payment, e.g. the reason of a failure.
        /// </summary>
        public string PaymentDescription { get; set; }


        /// <summary>
        /// ID of the transaction at the payment gateway.
        /// </summary>
        public string PaymentTransactionID { get; set; }


        /// <summary>
        /// Returns the result as XML, as the order keeps it.
        /// </summary>
        public virtual XElement GetPaymentResultXml()
        {
            return new XElement("result",
                new XElement("completed", PaymentIsCompleted),
                new XElement("status", PaymentStatusValue),
                new XElement("statusname", PaymentStatusName),
                new XElement("description", PaymentDescription),
                new XElement("transactionid", PaymentTransactionID));
        }
    }
}
