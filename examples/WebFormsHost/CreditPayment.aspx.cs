using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Ecommerce.Web.UI;

namespace WebFormsHost
{
    /// <summary>
    /// Payment step of a payment by the customer's credit: places the payment data form of the credit payment, which shows the available credit.
    /// </summary>
    public class CreditPayment : Page
    {
        protected PlaceHolder plcPaymentDataForm;


        protected void Page_Load(object sender, EventArgs e)
        {
            var form = (CreditPaymentForm)LoadControl("~/CMSModules/Ecommerce/Controls/PaymentGateways/CreditPaymentForm.ascx");
            plcPaymentDataForm.Controls.Add(form);
            form.DisplayAvailableCredit();
        }
    }
}
